// Stand-in for the compass plugin (Xam.Plugin.Compass): while started, each heading from the
// stand-in phone's sensor raises CompassChanged.
using System;
using Plugin.Compass.Abstractions;

namespace Plugin.Compass.Abstractions
{
    public enum SensorSpeed
    {
        Game,
    }

    public class CompassChangedEventArgs : EventArgs
    {
        public CompassChangedEventArgs(double heading) => Heading = heading;

        public double Heading { get; }
    }

    public interface ICompass
    {
        event EventHandler<CompassChangedEventArgs> CompassChanged;
        void Start(SensorSpeed sensorSpeed);
        void Stop();
    }
}

namespace Plugin.Compass
{
    public static class CrossCompass
    {
        public static ICompass Current { get; internal set; }
    }

    class Compass : ICompass
    {
        bool started;

        public event EventHandler<CompassChangedEventArgs> CompassChanged;

        /// <summary>
        /// The speed is ignored; headings come only from Phone.Heading, and only while started.
        /// </summary>
        public void Start(SensorSpeed sensorSpeed) => started = true;

        public void Stop() => started = false;

        internal void Turn(double heading)
        {
            if (started) CompassChanged?.Invoke(this, new CompassChangedEventArgs(heading));
        }
    }
}
