// STAND-IN for fsx.exe, the Flight Simulator X program, which cannot be had here: it exits at once.
// The simulator itself is stood in for by the SimConnect stand-in (stubs/SimConnect).
namespace fsx
{
    static class Program
    {
        static int Main(string[] args)
        {
            return 0;
        }
    }
}
