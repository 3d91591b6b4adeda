using System;
using System.ComponentModel;
using dorronor.FSSimObjects;
using dorronor.SimConnectUtils;

namespace dorronor.SimObjects {
    /// <summary>
    /// An object in the simulator: its title, its object id once it exists there, and its status.
    /// All objects talk to the simulator through the one handler in SimConnectHndl.
    /// </summary>
    public abstract class SimObjBase : INotifyPropertyChanged {
        public enum Status { NotInserted, Inserting, Inserted }

        /// <summary>
        /// The objects installed in the simulator, by title.
        /// </summary>
        public static FSSimObjList fsSimObjList;

        /// <summary>
        /// The connection that every object uses.
        /// </summary>
        public static SimConnectHandler SimConnectHndl { get; set; }

        protected uint? _objId;
        private Status _status = Status.NotInserted;
        private string _title;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The name shown for a title.
        /// </summary>
        public static string GetDisplayName(string pTitle) {
            return pTitle == null ? null : pTitle.Trim();
        }

        public uint? objId {
            get { return _objId; }
        }

        public Status status {
            get { return _status; }
            protected set {
                if (_status == value) return;
                _status = value;
                OnPropertyChanged("status");
            }
        }

        public string title {
            get { return _title; }
            set {
                if (_title == value) return;
                _title = value;
                OnPropertyChanged("title");
            }
        }

        public SimConnectHandler.Status SimConnectStatus {
            get { return simConnHndl == null ? SimConnectHandler.Status.ConnectionClosed : simConnHndl.status; }
        }

        protected SimConnectHandler simConnHndl {
            get { return SimConnectHndl; }
        }

        /// <summary>
        /// A copy is a new object: not in the simulator and without the subscribers of the original.
        /// </summary>
        protected void resetCopy() {
            PropertyChanged = null;
            _objId = null;
            _status = Status.NotInserted;
        }

        protected virtual void OnPropertyChanged(string pPropertyName) {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(pPropertyName));
        }
    }
}
