/*
 * Holds an extension switch's settings and converts them to and from device commands: its mode, a
 * sync flag, up to four time slices and a default state. GetUpdateCommands turns the current
 * settings into a mode request and a time-slice request. SetParamsFromCommand collects a mode
 * response and a time-slice response, in either order, and rebuilds the settings once both have
 * arrived. A per-instance reader/writer lock guards the fields. The setters and
 * SetParamsFromCommand take the write lock, while GetUpdateCommands and Clone take the read lock.
 * The public properties are the XML-serialized form, under the element names given in their
 * attributes.
 */
using BridaLio.TeltaDor.Commands;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Serialization;

namespace BridaLio;

public class ExtSwitchOperationMode : ICloneable<ExtSwitchOperationMode>
{
    /// <summary>
    /// Upper bound on the number of time slices, enforced by the TimeSlices setter.
    /// </summary>
    public const int MAX_EXTSWITCH_TIMESLICES = 4;
    private static ExtSwitchOperationMode? defaultValue;

    public static ExtSwitchOperationMode Default
    {
        get
        {
            // Created on the first read and cached, so every later read returns the same instance
            // and changing its properties changes what all callers of Default see.
            defaultValue ??= new ExtSwitchOperationMode()
            {
                Mode = ExtSwitchModes.Off,
                DefaultState = false
            };
            return defaultValue;
        }
    }

    [XmlIgnore]
    private ExtSwitchModes mode;
    [XmlIgnore]
    private bool extSwitchSyncInLightSwitchMode;
    [XmlIgnore]
    private ExtSwitchTimeSlice[]? timeSlices;
    [XmlIgnore]
    private bool defaultState;

    /// <summary>
    /// Each holds one half of a response pair until its partner arrives, and both are cleared once
    /// the pair has been applied.
    /// </summary>
    private TeltaDor.Commands.GetExtSwitchModeResponse? extSwitchModeGetCmd;
    private TeltaDor.Commands.GetExtSwitchTimeSlicesResponse? extSwitchTimeSlicesGetCmd;

    [XmlElement("ExtSwitchMode")]
    public ExtSwitchModes Mode { get => mode; set
        {
            rwLock.EnterWriteLock();
            try
            {
                mode = value;
            }
            finally
            {
                rwLock.ExitWriteLock();
            }
        }
    }

    [XmlElement("ExtSwitchSyncInLightSwitchMode")]
    public bool ExtSwitchSyncInLightSwitchMode { get => extSwitchSyncInLightSwitchMode; set
        {
            rwLock.EnterWriteLock();
            try
            {
                extSwitchSyncInLightSwitchMode = value;
            }
            finally
            {
                rwLock.ExitWriteLock();
            }
        }
    }

    [XmlElement("ExtSwitchTimeSlices")]
    public ExtSwitchTimeSlice[]? TimeSlices { get => timeSlices; set
        {
            // Null is accepted and clears the slices. The length check runs before the lock is
            // taken, so an array of 5 slices throws and leaves the stored slices unchanged.
            if (value != null)
            {
                if (value.Length > MAX_EXTSWITCH_TIMESLICES)
                {
                    throw new ArgumentOutOfRangeException($"Currently only up to {MAX_EXTSWITCH_TIMESLICES} extension switch time slices are supported");
                }
            }
            rwLock.EnterWriteLock();
            try
            {
                timeSlices = value;
            }
            finally
            {
                rwLock.ExitWriteLock();
            }
        }
    }

    [XmlElement("ExtSwitchDefaultState")]
    public bool DefaultState { get => defaultState; set
        {
            rwLock.EnterWriteLock();
            try
            {
                defaultState = value;
            }
            finally
            {
                rwLock.ExitWriteLock();
            }
        }
    }

    /// <summary>
    /// Each instance has its own lock, created with the default no-recursion policy. Code that
    /// already holds it must assign the fields directly, because calling a setter would re-enter
    /// the lock and throw LockRecursionException.
    /// </summary>
    private ReaderWriterLockSlim rwLock = new();

    public enum ExtSwitchModes : int
    {
        Off,
        On,
        EVGMode,
        Time,
        DimMode,
        DimModeInverted,
        EnvBrightness,
        TimeEnvBrightness,
        /// <summary>
        /// Set when the device reports a mode not handled in LoadExtSwitchFromCommands.
        /// GetUpdateCommands sends no commands for it.
        /// </summary>
        Unknown = 0xFF
    }

    /// <summary>
    /// Returns the mode request first and the time-slice request second. For Unknown, or any value
    /// not listed in the switch, it returns an empty array.
    /// </summary>
    public TeltaDor.Commands.ExtSwitchCommand[] GetUpdateCommands()
    {
        List<TeltaDor.Commands.ExtSwitchCommand> cmds = new();
        rwLock.EnterReadLock();
        try
        {
            // Both requests start out created, and only the default branch nulls them, so every
            // known mode sends both commands.
            TeltaDor.Commands.SetExtSwitchModeRequest? modeCmd = new();
            TeltaDor.Commands.SetExtSwitchTimeSlicesRequest? timeSlicesCmd = new();
            bool setTimeSlices = false;
            switch (mode)
            {
                case ExtSwitchModes.Off:
                    modeCmd.Mode = ExtSwitchMode.Off;
                    modeCmd.Config = ExtSwitchConfig.None;
                    break;
                case ExtSwitchModes.On:
                    modeCmd.Mode = ExtSwitchMode.On;
                    setTimeSlices = true;
                    break;
                case ExtSwitchModes.Time:
                    modeCmd.Mode = ExtSwitchMode.Time;
                    setTimeSlices = true;
                    break;
                case ExtSwitchModes.EnvBrightness:
                    modeCmd.Mode = ExtSwitchMode.EnvBrightness;
                    setTimeSlices = true;
                    break;
                case ExtSwitchModes.TimeEnvBrightness:
                    modeCmd.Mode = ExtSwitchMode.TimeEnvBrightness;
                    setTimeSlices = true;
                    break;
                case ExtSwitchModes.EVGMode:
                    modeCmd.Mode = ExtSwitchMode.EVG;
                    // EVG and the two dim modes carry only the sync flag in Config.
                    modeCmd.Config = ExtSwitchSyncInLightSwitchMode ? ExtSwitchConfig.SwitchOffIfRxBrightnessDiverses : ExtSwitchConfig.None;
                    break;
                case ExtSwitchModes.DimMode:
                    modeCmd.Mode = ExtSwitchMode.DimMode;
                    modeCmd.Config = ExtSwitchSyncInLightSwitchMode ? ExtSwitchConfig.SwitchOffIfRxBrightnessDiverses : ExtSwitchConfig.None;
                    break;
                case ExtSwitchModes.DimModeInverted:
                    modeCmd.Mode = ExtSwitchMode.DimModeInverted;
                    modeCmd.Config = ExtSwitchSyncInLightSwitchMode ? ExtSwitchConfig.SwitchOffIfRxBrightnessDiverses : ExtSwitchConfig.None;
                    break;
                default:
                    modeCmd = null;
                    timeSlicesCmd = null;
                    break;
            }

            // Only On, Time, EnvBrightness and TimeEnvBrightness send time slices. Off, EVG and the
            // dim modes send the time-slice command with no slices.
            if (setTimeSlices)
            {
                // For time-slice modes, Config is built entirely here, replacing anything set in
                // the switch above. For example, slices 0 and 2 switched on with defaultState true
                // give SwitchStateDim0, SwitchStateDim0 shifted left by 2, and
                // SwitchDefaultStateOn.
                ExtSwitchConfig outputStates = ExtSwitchConfig.None;
                // With null slices, the request keeps whatever TimeSlices its constructor gave it,
                // and Config holds at most the default-state bit.
                if (timeSlices != null)
                {
                    timeSlicesCmd.TimeSlices = new ExtSwitchTimeSliceRaw[timeSlices.Length];
                    for (int i = 0; i < timeSlices.Length; i++)
                    {
                        timeSlicesCmd.TimeSlices[i] = timeSlices[i].ToRawTimeSlice();
                        // Slice i puts its state i places above SwitchStateDim0, matching how
                        // the states are read back.
                        if (timeSlices[i].OutputState)
                        {
                            outputStates |= (ExtSwitchConfig)(UInt16)((UInt16)ExtSwitchConfig.SwitchStateDim0 << i);
                        }
                    }
                }
                if (defaultState)
                {
                    outputStates |= ExtSwitchConfig.SwitchDefaultStateOn;
                }
                modeCmd.Config = outputStates;
            }

            if (modeCmd != null)
            {
                cmds.Add(modeCmd);
            }
            if (timeSlicesCmd != null)
            {
                cmds.Add(timeSlicesCmd);
            }
        }
        finally
        {
            rwLock.ExitReadLock();
        }
        return cmds.ToArray();
    }

    /// <summary>
    /// Responses may arrive in either order. A second response of the same type that arrives before
    /// its partner replaces the first one. The write lock is held throughout, so readers never see
    /// a half-applied load.
    /// </summary>
    public void SetParamsFromCommand(TeltaDor.Commands.ExtSwitchCommand cmd)
    {
        rwLock.EnterWriteLock();
        try
        {
            if (cmd is TeltaDor.Commands.GetExtSwitchModeResponse modeResponse)
            {
                extSwitchModeGetCmd = modeResponse;
            }
            if (cmd is TeltaDor.Commands.GetExtSwitchTimeSlicesResponse timeSlizesResponse)
            {
                extSwitchTimeSlicesGetCmd = timeSlizesResponse;
            }

            if (extSwitchModeGetCmd != null && extSwitchTimeSlicesGetCmd != null)
            {
                LoadExtSwitchFromCommands(extSwitchModeGetCmd, extSwitchTimeSlicesGetCmd);
                // Clearing both makes the next load wait for a fresh pair, instead of reusing a
                // stale half.
                extSwitchModeGetCmd = null;
                extSwitchTimeSlicesGetCmd = null;
            }
        }
        finally
        {
            rwLock.ExitWriteLock();
        }
    }

    /// <summary>
    /// The caller must hold the write lock, because this method writes the fields directly.
    /// </summary>
    private void LoadExtSwitchFromCommands(TeltaDor.Commands.GetExtSwitchModeResponse modeCmd, TeltaDor.Commands.GetExtSwitchTimeSlicesResponse timeSlicesCmd)
    {
        timeSlices = null;
        // A null slice array from the device becomes an empty array rather than null.
        byte timeSlicesCount = (byte)(timeSlicesCmd.TimeSlices != null ? timeSlicesCmd.TimeSlices.Length : 0);
        timeSlices = new ExtSwitchTimeSlice[timeSlicesCount];
        for (int i = 0; i < timeSlicesCount; i++)
        {
            timeSlices[i] = new ExtSwitchTimeSlice(timeSlicesCmd.TimeSlices[i]);
            // The output state of slice i is read from bit i of Config. For example, Config 0x0005
            // with three slices gives slices 0 and 2 on and slice 1 off.
            timeSlices[i].OutputState = ((UInt16)modeCmd.Config & (1 << i)) > 0;
        }
        defaultState = ((UInt16)modeCmd.Config & (UInt16)ExtSwitchConfig.SwitchDefaultStateOn) > 0;
        switch (modeCmd.Mode)
        {
            case ExtSwitchMode.Off:
                mode = ExtSwitchModes.Off;
                extSwitchSyncInLightSwitchMode = false;
                break;
            case ExtSwitchMode.On:
                // On with no slices and no default-on bit is reported as Off.
                if((timeSlicesCount > 0) || ((modeCmd.Config & TeltaDor.Commands.ExtSwitchConfig.SwitchDefaultStateOn) == TeltaDor.Commands.ExtSwitchConfig.SwitchDefaultStateOn))
                {
                    mode = ExtSwitchModes.On;
                }
                else
                {
                    mode = ExtSwitchModes.Off;
                }
                extSwitchSyncInLightSwitchMode = false;
                break;
            case ExtSwitchMode.Time:
                mode = ExtSwitchModes.Time;
                extSwitchSyncInLightSwitchMode = false;
                break;
            case ExtSwitchMode.EnvBrightness:
                mode = ExtSwitchModes.EnvBrightness;
                extSwitchSyncInLightSwitchMode = false;
                break;
            case ExtSwitchMode.TimeEnvBrightness:
                mode = ExtSwitchModes.TimeEnvBrightness;
                extSwitchSyncInLightSwitchMode = false;
                break;
            case ExtSwitchMode.EVG:
                mode = ExtSwitchModes.EVGMode;
                // Only EVG and the dim modes take the sync flag from Config, and every other mode
                // clears it.
                extSwitchSyncInLightSwitchMode = ((UInt16)modeCmd.Config & (UInt16)ExtSwitchConfig.SwitchOffIfRxBrightnessDiverses) > 0;
                break;
            case ExtSwitchMode.DimMode:
                mode = ExtSwitchModes.DimMode;
                extSwitchSyncInLightSwitchMode = ((UInt16)modeCmd.Config & (UInt16)ExtSwitchConfig.SwitchOffIfRxBrightnessDiverses) > 0;
                break;
            case ExtSwitchMode.DimModeInverted:
                mode = ExtSwitchModes.DimModeInverted;
                extSwitchSyncInLightSwitchMode = ((UInt16)modeCmd.Config & (UInt16)ExtSwitchConfig.SwitchOffIfRxBrightnessDiverses) > 0;
                break;
            default:
                // Logs the raw mode byte in hex before falling back to Unknown.
                Logging.Log.Warning("Unsupported extSwtichMode received: 0x{0:X2}", (byte)modeCmd.Mode);
                mode = ExtSwitchModes.Unknown;
                extSwitchSyncInLightSwitchMode = false;
                break;
        }
    }

    /// <summary>
    /// Makes a deep copy in which each time slice is cloned, so later edits to the clone's slices
    /// don't touch the source. Pending responses are not copied, and the clone gets its own lock.
    /// </summary>
    public ExtSwitchOperationMode Clone()
    {
        rwLock.EnterReadLock();
        try
        {
            ExtSwitchOperationMode clone = new();
            clone.mode = this.mode;
            clone.defaultState = this.defaultState;
            clone.extSwitchSyncInLightSwitchMode = this.extSwitchSyncInLightSwitchMode;
            if (timeSlices != null)
            {
                clone.timeSlices = new ExtSwitchTimeSlice[timeSlices.Length];
                for (int i = 0; i < timeSlices.Length; i++)
                {
                    clone.timeSlices[i] = timeSlices[i].Clone();
                }
            }
            else
            {
                clone.timeSlices = null;
            }
            return clone;
        }
        finally
        {
            rwLock.ExitReadLock();
        }
    }
}
