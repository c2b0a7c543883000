/*
 * Builds named sets of map marker icons, one icon per device state key. Each static property
 * creates a fresh collection from an icon factory and the colour chosen for the highlighted state.
 */
using System;

namespace GMap.Net.Extensions.Markers
{
    /// <summary>
    /// The device markers drawn on the map: one icon per device state (the key), under a display
    /// name. BubbleDefault, Circle and CircleSmall are the sets the settings offer.
    /// </summary>
    public class iLightMapDeviceMarkerCollection : iLightMarkerCollection
    {
        public string Name
        { get; private set; }

        /// <summary>
        /// Leaves Name null and adds no icons.
        /// </summary>
        public iLightMapDeviceMarkerCollection()
        { }

        private iLightMapDeviceMarkerCollection(string name, Func<MarkerColors, iLightMarkerIcon> icon, MarkerColors highlighted)
        {
            Name = name;
            // Five states always get the same colours. Only Highlighted takes the colour passed
            // in.
            Items.Add("Online", icon(MarkerColors.Green));
            Items.Add("Offline", icon(MarkerColors.Gray));
            Items.Add("Selected", icon(MarkerColors.Blue));
            Items.Add("Highlighted", icon(highlighted));
            Items.Add("Warning", icon(MarkerColors.Yellow));
            Items.Add("Error", icon(MarkerColors.Red));
        }

        /// <summary>
        /// Each read builds a new collection. This set highlights in white, while both circle sets
        /// use orange.
        /// </summary>
        public static iLightMapDeviceMarkerCollection BubbleDefault
        {
            get { return new iLightMapDeviceMarkerCollection(iLightMarkers.MarkerCollectionName_Bubble, c => iLightMarkerIcon.Bubble(MarkerSizes.Medium, c), MarkerColors.White); }
        }

        public static iLightMapDeviceMarkerCollection Circle
        {
            get { return new iLightMapDeviceMarkerCollection(iLightMarkers.MarkerCollectionName_Circle, c => iLightMarkerIcon.Circle(MarkerSizes.Medium, c), MarkerColors.Orange); }
        }

        public static iLightMapDeviceMarkerCollection CircleSmall
        {
            // Differs from Circle only by the small marker size.
            get { return new iLightMapDeviceMarkerCollection(iLightMarkers.MarkerCollectionName_CircleSmall, c => iLightMarkerIcon.Circle(MarkerSizes.Small, c), MarkerColors.Orange); }
        }
    }
}
