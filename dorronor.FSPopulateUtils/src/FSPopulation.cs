/*
 * Defines a population type whose only addition to its base is the validator property, with both
 * constructors passed straight to the base.
 */
namespace dorronor.FSPopulateUtils
{
    [System.Diagnostics.DebuggerDisplay("Name = {Name}, Count = {Count}")]
    public class FSPopulation : FSPopulationBase
    {
        private FSPopulationValidator xmlValidator;

        public FSPopulation() : base() { }
        public FSPopulation(string pName) : base(pName) { }

        protected override FSPopulationValidatorBase XmlValidator {
            get {
                // The validator is built on the first read and kept in the field, so every later
                // read returns that same instance.
                if (this.xmlValidator == null) {
                    this.xmlValidator = new FSPopulationValidator();
                }
                return this.xmlValidator;
            }
        }
    }
}
