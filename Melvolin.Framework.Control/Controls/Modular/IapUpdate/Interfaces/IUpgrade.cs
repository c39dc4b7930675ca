/*
 * Abstract base for upgrade runners. Start and Stop are left to subclasses, while Log and Progress
 * pass text and an integer rate to any attached handlers and do nothing when none are attached.
 */
using Melvolin.Framework.Core.Modular.Language.Entity;
using Melvolin.Framework.Core.Modular.Sensor.Device;

namespace Melvolin.Controls.Modular.IapUpdate.Interfaces
{
    public abstract class IUpgrade
    {
        public delegate void LogEvent(string log);

        public event LogEvent LogHandler;

        public void Log(string log)
        {
            if (LogHandler != null)
            {
                LogHandler(log);
            }
        }

        public delegate void ProgressEvent(int rate);

        public ProgressEvent OnProgress;
        public void Progress(int rate)
        {
            if (OnProgress != null)
            {
                OnProgress(rate);
            }
        }

        public abstract void Start();

        public abstract void Stop();
    }
}
