// Stands in for the phone's runtime: the application's life cycle and the State that the phone keeps.
using System;
using System.Collections.Generic;

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode
    {
        Enabled,
        Disabled
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class PhoneApplicationService
    {
        // Kept by the phone while the app is tombstoned, so it outlives the app's instance.
        private static readonly Dictionary<string, object> state = new Dictionary<string, object>();

        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }

        public IDictionary<string, object> State
        {
            get { return state; }
        }

        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;

        public event EventHandler<ClosingEventArgs> Closing;

        public event EventHandler<ActivatedEventArgs> Activated;

        public event EventHandler<DeactivatedEventArgs> Deactivated;

        /// <summary>
        /// Unlike the phone's runtime, which raises Launching, Closing, Activated and Deactivated
        /// itself, this stub raises each event only when the host calls the matching Raise method.
        /// </summary>
        internal void RaiseLaunching()
        {
            if (Launching != null)
            {
                Launching(this, new LaunchingEventArgs());
            }
        }

        internal void RaiseClosing()
        {
            if (Closing != null)
            {
                Closing(this, new ClosingEventArgs());
            }
        }

        internal void RaiseActivated()
        {
            if (Activated != null)
            {
                Activated(this, new ActivatedEventArgs());
            }
        }

        internal void RaiseDeactivated()
        {
            if (Deactivated != null)
            {
                Deactivated(this, new DeactivatedEventArgs());
            }
        }
    }
}
