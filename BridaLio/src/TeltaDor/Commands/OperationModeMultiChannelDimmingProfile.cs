/*
 * Stores a dimming profile of up to 24 time steps for a main channel and three additional
 * channels. The main channel's BrightnessItem steps are held as two halves of at most 12 each.
 * They are filled by Channel0_Set or the part setters and read back joined through Channel0. The
 * additional channels hold per-step AdditionalBrightnessItem values without times. CombinedList
 * zips all four channels step by step: the main channel sets the count, and missing additional
 * steps get deactivated filler entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BridaLio.Utils;

namespace BridaLio.TeltaDor.Commands
{
    public class OperationModeMultiChannelDimmingProfile : ICloneable<OperationModeMultiChannelDimmingProfile>
    {
        /// <summary>
        /// Upper bound on steps. It caps CombinedList and the length accepted by the Channel1 to
        /// Channel3 setters.
        /// </summary>
        private const int MAX_STEPS = 24;
        /// <summary>
        /// Joins the halves into a new array when both are set. When only Part1 is set it returns
        /// that array itself, and it returns null when Part1 is null, even if Part2 is set.
        /// </summary>
        public BrightnessItem[] Channel0
        {
            get
            {
                if (this.Channel0_Part1 != null && this.Channel0_Part2 != null)
                {
                    return this.Channel0_Part1.Concat(this.Channel0_Part2).ToArray();
                }
                else if (this.Channel0_Part1 != null)
                {
                    return this.Channel0_Part1;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Counts Part2 only when Part1 exists, matching Channel0, and caps the result at 24. For
        /// example, 12 + 12 gives 24, and 12 with no Part2 gives 12.
        /// </summary>
        private int Channel0_ActualLength()
        {
            int length = 0;
            if (this.Channel0_Part1 != null)
            {
                length += this.Channel0_Part1.Length;
                if (this.Channel0_Part2 != null)
                {
                    length += this.Channel0_Part2.Length;
                }
            }
            return Math.Min(MAX_STEPS, length);

        }

        //look: ok, that's ugly, but it allows us to have 12 half-time profiles in a command and keeping 24 time profiles 
        private BrightnessItem[][] _Channel0 = new BrightnessItem[2][];
        /// <summary>
        /// Indices 0, 1 and 2 back Channel1, Channel2 and Channel3.
        /// </summary>
        private AdditionalBrightnessItem[][] AdditionalChannels = new AdditionalBrightnessItem[3][];

        /// <summary>
        /// An array longer than 12 is ignored and the previous value stays. Null is accepted.
        /// </summary>
        public BrightnessItem[] Channel0_Part1
        {
            get => _Channel0[0];
            set
            {
                if (value == null || value.Length <= 12)
                {
                    _Channel0[0] = value;
                }
            }
        }

        public BrightnessItem[] Channel0_Part2
        {
            get => _Channel0[1];
            set
            {
                if (value == null || value.Length <= 12)
                {
                    _Channel0[1] = value;
                }
            }
        }

        /// <summary>
        /// Splits one list across the halves. For example, 20 items give Part1 items 0 to 11 and
        /// Part2 items 12 to 19, while 5 items give a Part1 of 5 and a null Part2.
        /// </summary>
        public void Channel0_Set(BrightnessItem[] list)
        {
            this.Channel0_Part1 = new BrightnessItem[Math.Min(list.Length, 12)];
            Array.Copy(list, Channel0_Part1, Math.Min(list.Length,12));
            if (list.Length > 12)
            {
                this.Channel0_Part2 = new BrightnessItem[list.Length - 12];
                Array.Copy(list, 12, Channel0_Part2, 0, list.Length - 12);
            }
            else
            {
                Channel0_Part2 = null;
            }
        }

        /// <summary>
        /// Each channel gets a new array, but Array.Copy copies element references, so the copy
        /// shares its item objects with the source. Null channels become empty arrays, so Channel0
        /// of the copy returns an empty array instead of null. RececivedCommands starts fresh in
        /// the copy.
        /// </summary>
        public OperationModeMultiChannelDimmingProfile Clone()
        {
            OperationModeMultiChannelDimmingProfile copy = new OperationModeMultiChannelDimmingProfile();

            if (this.Channel0_Part1 != null)
            {
                copy.Channel0_Part1 = new BrightnessItem[this.Channel0_Part1.Length];
                Array.Copy(this.Channel0_Part1, copy.Channel0_Part1, this.Channel0_Part1.Length);
            }
            else
            {
                copy.Channel0_Part1 = new BrightnessItem[] { };
            }

            if (this.Channel0_Part2 != null)
            {
                copy.Channel0_Part2 = new BrightnessItem[this.Channel0_Part2.Length];
                Array.Copy(this.Channel0_Part2, copy.Channel0_Part2, this.Channel0_Part2.Length);
            }
            else
            {
                copy.Channel0_Part2 = new BrightnessItem[] { };
            }

            if (this.Channel1 != null)
            {
                copy.Channel1 = new AdditionalBrightnessItem[this.Channel1.Length];
                Array.Copy(this.Channel1, copy.Channel1, this.Channel1.Length);
            }
            else
            {
                copy.Channel1 = new AdditionalBrightnessItem[] { };
            }

            if (this.Channel2 != null)
            {
                copy.Channel2 = new AdditionalBrightnessItem[this.Channel2.Length];
                Array.Copy(this.Channel2, copy.Channel2, this.Channel2.Length);
            }
            else
            {
                copy.Channel2 = new AdditionalBrightnessItem[] { };
            }

            if (this.Channel3 != null)
            {
                copy.Channel3 = new AdditionalBrightnessItem[this.Channel3.Length];
                Array.Copy(this.Channel3, copy.Channel3, this.Channel3.Length);
            }
            else
            {
                copy.Channel3 = new AdditionalBrightnessItem[] { };
            }

            return copy;

        }


        /// <summary>
        /// Accepts up to 24 entries; a longer array is ignored and the old one kept.
        /// </summary>
        public AdditionalBrightnessItem[] Channel1
        {
            get => AdditionalChannels[0];
            set
            {
                if (value.Length <= MAX_STEPS)
                {
                    AdditionalChannels[0] = value;
                }
            }
        }

        public AdditionalBrightnessItem[] Channel2
        {
            get => AdditionalChannels[1];
            set
            {
                if (value.Length <= MAX_STEPS)
                {
                    AdditionalChannels[1] = value;
                }
            }
        }
        public AdditionalBrightnessItem[] Channel3
        {
            get => AdditionalChannels[2];
            set
            {
                if (value.Length <= MAX_STEPS)
                {
                    AdditionalChannels[2] = value;
                }
            }
        }

        /// <summary>
        /// Starts empty, and only code inside the assembly can replace the list.
        /// </summary>
        public List<SpecificConfigSubCommands> RececivedCommands { get; internal set; } = new List<SpecificConfigSubCommands>();

        /// <summary>
        /// Baut eine Liste aus den aktuellen Kanaleinstellungen auf, die eine Übersicht der 
        /// Werte liefert. Alle Bytelängen würden zwar länger sein, da die Nutzlänge der softwaretechnisch überholten 
        /// Kommandos aber kürzer ist, ist die Nutzlänge hier nach oben gedeckelt
        /// </summary>
        public List<CombinedBrightnessItem> CombinedList
        {
            get
            {
                // The capacity and the loop bound both come from Channel0_ActualLength, so entries
                // beyond the main channel's step count are never included.
                List<CombinedBrightnessItem> combined = new List<CombinedBrightnessItem>(this.Channel0_ActualLength());
                combined.Clear();
                foreach (var index in Enumerable.Range(0, Channel0_ActualLength()))
                {
                    CombinedBrightnessItem item = new CombinedBrightnessItem();
                    // Taken by index from the joined main channel, so a null slot inside a half
                    // stays null here.
                    item.Channel0AndTime = (BrightnessItem)this.Channel0.GetValue(index);
                    // A null additional channel, or one shorter than the main channel, yields a
                    // new item with both bytes 0xFE for that step. For example, 10 main steps with
                    // a Channel1 of 4 give deactivated fillers for steps 4 to 9.
                    item.Channel1 = Channel1?.Length > index ? (AdditionalBrightnessItem)Channel1.GetValue(index) : new AdditionalBrightnessItem(AdditionalBrightnessItem.SpecialValues.Deactivated);
                    item.Channel2 = Channel2?.Length > index ? (AdditionalBrightnessItem)Channel2.GetValue(index) : new AdditionalBrightnessItem(AdditionalBrightnessItem.SpecialValues.Deactivated);
                    item.Channel3 = Channel3?.Length > index ? (AdditionalBrightnessItem)Channel3.GetValue(index) : new AdditionalBrightnessItem(AdditionalBrightnessItem.SpecialValues.Deactivated);

                    combined.Add(item);

                }
                return combined;
            }
        }
    }
}
