using System;
using System.Collections.Generic;
using System.IO;

namespace dorronor.FSSimObjects
{
    /// <summary>
    /// The titles of the objects installed in the simulator, read from the title= entries of the
    /// [fltsim.N] sections of SimObjects\*\*\aircraft.cfg under the simulator folder. Titles are
    /// compared without case, as the simulator does.
    /// </summary>
    public class FSSimObjList
    {
        private HashSet<string> _titles = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        public FSSimObjList(string pFSPath)
        {
            string simObjects = Path.Combine(pFSPath, "SimObjects");
            if (!Directory.Exists(simObjects))
                return;

            foreach (string category in Directory.GetDirectories(simObjects))
            {
                foreach (string obj in Directory.GetDirectories(category))
                {
                    string cfg = Path.Combine(obj, "aircraft.cfg");
                    if (File.Exists(cfg))
                        readConfig(cfg);
                }
            }
        }

        private void readConfig(string pFileName)
        {
            bool inFltSim = false;
            foreach (string raw in File.ReadAllLines(pFileName))
            {
                string line = raw.Trim();
                if (line.StartsWith("["))
                {
                    inFltSim = line.StartsWith("[fltsim.", StringComparison.OrdinalIgnoreCase);
                    continue;
                }
                int eq = line.IndexOf('=');
                if (inFltSim && eq > 0 && line.Substring(0, eq).Trim().Equals("title", StringComparison.OrdinalIgnoreCase))
                {
                    string title = line.Substring(eq + 1);
                    int comment = title.IndexOf(';');
                    if (comment >= 0)
                        title = title.Substring(0, comment);
                    _titles.Add(title.Trim());
                }
            }
        }

        /// <summary>
        /// True when an installed object has this title; false for null.
        /// </summary>
        public bool ContainsKey(string pTitle)
        {
            return pTitle != null && _titles.Contains(pTitle);
        }
    }
}
