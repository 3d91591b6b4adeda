#!/bin/bash
# Starts the recorder program (built by `dotnet build FlightDataRecorderSz.sln`) with the
# stand-ins: the setting FSPath points at stubs/fsx, the simulator folder's stand-in, and the
# SimConnect stand-in plays the simulator. Without a display it runs under xvfb-run.
cd "$(dirname "$0")/.."
bin=dorronor.FlightDataRecorderSz/bin/Debug
fsx=$(pwd)/stubs/fsx
sed -i "/<setting name=\"FSPath\"/{n;s|<value>.*</value>|<value>$fsx</value>|}" "$bin/FlightDataRecorderSz.exe.config"
if [ -z "$DISPLAY" ]; then
    exec xvfb-run -a mono "$bin/FlightDataRecorderSz.exe" "$@"
fi
exec mono "$bin/FlightDataRecorderSz.exe" "$@"
