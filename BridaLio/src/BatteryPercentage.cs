namespace BridaLio
{
    /// <summary>
    /// Possible Battery Charge states
    /// <para>Battery charge state is not available over the wire.</para>
    /// <para>It is estimated via voltage as the battery discharge characteristic is very nonlinear.</para>
    /// </summary>
    public enum BatteryChargeStates
    {
        /// <summary>
        /// These are ordered from lowest to highest charge, and the values are implicit (0, 1, 2).
        /// </summary>
        Empty,
        Mid,
        Full
    }

    /// <summary>
    /// Battery charge percentage.
    /// A <see cref="BatteryVoltage"/> attribute is defined for each value
    /// </summary>
    public enum BatteryPercentage : byte
    {
        /// <summary>
        /// Each member carries one BatteryVoltage attribute per battery name: the voltage for that
        /// percentage and the charge state it falls into. Voltages rise with percentage for every
        /// battery.
        /// </summary>
        [BatteryVoltage("Demo BAT", 0.0, BatteryChargeStates.Empty)]    //not used by device
        [BatteryVoltage("adis C", 0.04, BatteryChargeStates.Empty)]     //not used by device
        [BatteryVoltage("merkur 36Ah BAT", 9.2, BatteryChargeStates.Empty)]
        Percentage0 = 0,

        /// <summary>
        /// For "merkur 36Ah BAT", the step from 0% to 10% spans about 1.8 V, while every later 10%
        /// step spans well under 0.3 V.
        /// </summary>
        [BatteryVoltage("Demo BAT", 1.1, BatteryChargeStates.Empty)]    //not used by device
        [BatteryVoltage("adis C", 2.92, BatteryChargeStates.Empty)]     //not used by device
        [BatteryVoltage("merkur 36Ah BAT", 11.018, BatteryChargeStates.Empty)]
        Percentage10 = 10,

        [BatteryVoltage("Demo BAT", 2.2, BatteryChargeStates.Empty)]     //not used by device
        [BatteryVoltage("adis C", 5.79, BatteryChargeStates.Empty)]      //not used by device
        [BatteryVoltage("merkur 36Ah BAT", 11.274, BatteryChargeStates.Empty)]
        Percentage20 = 20,

        /// <summary>
        /// States switch at different percentages per battery. Here "Demo BAT" and "merkur 36Ah
        /// BAT" already count as Mid, while "adis C" stays Empty until 50%.
        /// </summary>
        [BatteryVoltage("Demo BAT", 3.3, BatteryChargeStates.Mid)]       //not used by device
        [BatteryVoltage("adis C", 8.67, BatteryChargeStates.Empty)]      //not used by device
        [BatteryVoltage("merkur 36Ah BAT", 11.416, BatteryChargeStates.Mid)]
        Percentage30 = 30,

        [BatteryVoltage("Demo BAT", 4.4, BatteryChargeStates.Mid)]          //not used by device
        [BatteryVoltage("adis C", 11.54, BatteryChargeStates.Empty)]        //not used by device
        [BatteryVoltage("merkur 36Ah BAT", 11.475, BatteryChargeStates.Mid)]
        Percentage40 = 40,

        [BatteryVoltage("Demo BAT", 5.5, BatteryChargeStates.Mid)]          //not used by device
        [BatteryVoltage("adis C", 14.42, BatteryChargeStates.Mid)]          //not used by device
        [BatteryVoltage("merkur 36Ah BAT", 11.5, BatteryChargeStates.Mid)]
        Percentage50 = 50,

        [BatteryVoltage("Demo BAT", 6.6, BatteryChargeStates.Mid)]          //not used by device
        [BatteryVoltage("adis C", 17.29, BatteryChargeStates.Mid)]          //not used by device
        [BatteryVoltage("merkur 36Ah BAT", 11.53, BatteryChargeStates.Mid)]
        Percentage60 = 60,

        /// <summary>
        /// "merkur 36Ah BAT" reaches Full at 70%, but the other two only at 80%.
        /// </summary>
        [BatteryVoltage("Demo BAT", 7.7, BatteryChargeStates.Mid)]         //not used by device
        [BatteryVoltage("adis C", 20.17, BatteryChargeStates.Mid)]         //not used by device
        [BatteryVoltage("merkur 36Ah BAT", 11.627, BatteryChargeStates.Full)]
        Percentage70 = 70,

        [BatteryVoltage("Demo BAT", 8.8, BatteryChargeStates.Full)]        //not used by device
        [BatteryVoltage("adis C", 23.05, BatteryChargeStates.Full)]        //not used by device
        [BatteryVoltage("merkur 36Ah BAT", 11.63, BatteryChargeStates.Full)]
        Percentage80 = 80,

        /// <summary>
        /// Between 80% and 100%, "merkur 36Ah BAT" changes by only 0.03 V, so a voltage-based
        /// estimate is coarse in this range.
        /// </summary>
        [BatteryVoltage("Demo BAT", 9.9, BatteryChargeStates.Full)]        //not used by device
        [BatteryVoltage("adis C", 25.9, BatteryChargeStates.Full)]         //not used by device
        [BatteryVoltage("merkur 36Ah BAT", 11.65, BatteryChargeStates.Full)]
        Percentage90 = 90,

        [BatteryVoltage("Demo BAT", 11.0, BatteryChargeStates.Full)]        //not used by device
        [BatteryVoltage("adis C", 28.8, BatteryChargeStates.Full)]         //not used by device
        [BatteryVoltage("merkur 36Ah BAT", 11.66, BatteryChargeStates.Full)]
        Percentage100 = 100,
    }
}
