using System.ComponentModel;

namespace AnalyzerInterface
{
    /// <summary>
    /// Base of the order models: raises PropertyChanged, through Synchronize when the caller is not
    /// on its thread, and stays silent while NotificationsOff is set.
    /// </summary>
    public class NotifyPropertyChangeImpl : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected ISynchronizeInvoke Synchronize { get; set; }

        protected bool NotificationsOff { get; set; }

        protected void RaisePropertyChanged(string name)
        {
            var handler = PropertyChanged;
            if (NotificationsOff || handler == null)
                return;

            var args = new PropertyChangedEventArgs(name);
            if (Synchronize != null && Synchronize.InvokeRequired)
                Synchronize.Invoke(handler, new object[] { this, args });
            else
                handler(this, args);
        }
    }
}
