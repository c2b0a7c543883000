/*
 * Abstract base for Galvitor sensor configurations. XmlInclude registers the One and Pure
 * subclasses so XmlSerializer can handle them through the base type. Each subclass supplies its
 * own write command, clone and change event.
 */
using System;
using System.Xml.Serialization;
using BridaLio.TeltaDor.Commands;

namespace BridaLio.Sensors.Galvitor
{
    [XmlInclude(typeof(GalvitorOneConfig))]
    [XmlInclude(typeof(GalvitorPureConfig))]
    public abstract class GalvitorMotionSensorConfig : ICloneable<GalvitorMotionSensorConfig>, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Event wywolany pri zmene nejakej property
        /// </summary>
        public abstract event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public abstract WriteExternalDeviceCommandRequest GetUpdateCommand();

        public abstract GalvitorMotionSensorConfig Clone();
    }
}
