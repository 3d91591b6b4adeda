using System.Collections.Generic;
using dorronor.SimObjects;

namespace dorronor.FSPopulateUtils
{
    /// <summary>
    /// A named, ordered list of AI objects. While CreateInFS is set, its members (and those added
    /// later) are inserted into the simulator; Clear removes them and deletes the inserted ones.
    /// </summary>
    public abstract class FSPopulationBase
    {
        private string _name;
        private bool _createInFS;
        private List<SimObjCrea> _simObjs = new List<SimObjCrea>();

        protected FSPopulationBase() : this(string.Empty) { }

        protected FSPopulationBase(string pName)
        {
            _name = pName;
        }

        /// <summary>
        /// Checks population files against their schema.
        /// </summary>
        protected abstract FSPopulationValidatorBase XmlValidator { get; }

        public string Name
        {
            get { return _name; }
        }

        public int Count
        {
            get { return _simObjs.Count; }
        }

        public SimObjCrea this[int pIndex]
        {
            get { return _simObjs[pIndex]; }
        }

        /// <summary>
        /// Setting it inserts every member that is not in the simulator yet.
        /// </summary>
        public bool CreateInFS
        {
            get { return _createInFS; }
            set
            {
                _createInFS = value;
                if (value)
                {
                    foreach (SimObjCrea simObj in _simObjs)
                        simObj.createInFS();
                }
            }
        }

        public void AddSimObj(SimObjCrea pSimObj)
        {
            _simObjs.Add(pSimObj);
            if (_createInFS)
                pSimObj.createInFS();
        }

        /// <summary>
        /// Puts pNew in the place of pOld, which is deleted from the simulator.
        /// </summary>
        public void ReplaceSimObject(SimObjCrea pOld, SimObjCrea pNew)
        {
            int i = _simObjs.IndexOf(pOld);
            if (i < 0)
                return;
            _simObjs[i] = pNew;
            pOld.removeFromFS();
            if (_createInFS)
                pNew.createInFS();
        }

        public void Clear()
        {
            foreach (SimObjCrea simObj in _simObjs)
                simObj.removeFromFS();
            _simObjs.Clear();
        }
    }

    /// <summary>
    /// Base of the checks of population files against their schema.
    /// </summary>
    public abstract class FSPopulationValidatorBase
    {
    }

    /// <summary>
    /// Checks the population files of FSPopulation.
    /// </summary>
    public class FSPopulationValidator : FSPopulationValidatorBase
    {
    }
}
