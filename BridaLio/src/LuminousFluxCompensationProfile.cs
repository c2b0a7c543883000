using System;
using BridaLio.TeltaDor.Commands;

namespace BridaLio
{
    /// <summary>
    /// Gets or sets the luminous flux compensation profile.
    /// </summary>
    /// <value>The luminous flux compensation profile.</value>
    public class LuminousFluxCompensationProfile : ICloneable<LuminousFluxCompensationProfile>
    {
        /// <summary>
        /// Lifetime 0 makes GetLFCFactor divide by zero, so this profile's factor is NaN or 0
        /// rather than a real curve; with limit 100 and EOL output 100 it would otherwise sit at 1.
        /// </summary>
        private static LuminousFluxCompensationProfile disabled = new LuminousFluxCompensationProfile(0, 100, 100, 0);

        /// <summary>
        /// Represents a disabled LFC profile
        /// </summary>
        public static LuminousFluxCompensationProfile Disabled
        {
            get { return disabled; }
        }

        /// <summary>
        /// Gets the LED end of life in hours
        /// </summary>
        /// <value>The LED lifetime.</value>
        public uint LEDLifetime { get; private set; }

        /// <summary>
        /// Gets the EOL factor for the LFC compensation.
        /// </summary>
        /// <value>The EOL output.</value>
        public byte EolOutput { get; private set; }

        /// <summary>
        /// Gets the maximum compensation.
        /// </summary>
        /// <value>The limiting factor.</value>
        public byte LimitingFactor { get; private set; }

        /// <summary>
        /// Gets gamma value for compensation curve.
        /// </summary>
        /// <value>The curve gamma.</value>
        public float CurveGamma { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="LuminousFluxCompensationProfile"/> class.
        /// </summary>
        /// <param name="ledLifetime">The LED lifetime in hours. (Max 255000)</param>
        /// <param name="eolOutput">The EOL output. (0 .. 100)</param>
        /// <param name="limitingFactor">The limiting factor. (0 .. 100)</param>
        /// <param name="curveGamma">The curve gamma. (0 .. 1)</param>
        public LuminousFluxCompensationProfile(uint ledLifetime, byte eolOutput, byte limitingFactor, float curveGamma)
        {
            // Clamped so that LEDLifetime / 1000 fits the byte sent to the device: 255000 h
            // becomes 255.
            LEDLifetime = Math.Min(ledLifetime, (uint)255000);
            EolOutput = Math.Min(eolOutput, (byte)100);
            LimitingFactor = Math.Min(limitingFactor, (byte)100);
            // Gamma is kept in 0..1 so that Round(CurveGamma * 100) in the update request fits a
            // byte, e.g. 0.35 is sent as 35.
            CurveGamma = Math.Max(Math.Min(curveGamma, 1), 0);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LuminousFluxCompensationProfile"/> class with the raw LFC properties.
        /// </summary>
        /// <param name="rawLfcProperties">The raw LFC props.</param>
        public LuminousFluxCompensationProfile(LuminousFluxCompensationProperties rawLfcProperties)
            : this(rawLfcProperties.Lifetime * 1000u, rawLfcProperties.EolOutput, rawLfcProperties.LimitingFactor, rawLfcProperties.CurveGamma / 100f)
        {
        }

        /// <summary>
        /// Builds the device command; lifetime goes in thousands of hours and is truncated, so
        /// 12500 h is sent as 12 and reads back as 12000.
        /// </summary>
        internal SetLuminousFluxCompensationRequest GetUpdateRequestCommand()
        {
            SetLuminousFluxCompensationRequest updateRequest = new SetLuminousFluxCompensationRequest();
            updateRequest.Properties.CurveGamma = (byte)Math.Round(CurveGamma * 100);
            updateRequest.Properties.EolOutput = EolOutput;
            updateRequest.Properties.Lifetime = (byte)(LEDLifetime / 1000);
            updateRequest.Properties.LimitingFactor = LimitingFactor;
            return updateRequest;
        }

        /// <summary>
        /// Compensates for a weighted LED op time.
        /// </summary>
        /// <param name="weightedLedOpTime">The weigted LED op time.</param>
        /// <returns>Factor between 0 and 1 that the current must be multiplied with to get the compensation.</returns>
        public double GetLFCFactor(TimeSpan weightedLedOpTime)
        {
            return GetLFCFactor(weightedLedOpTime.TotalHours);
        }

        /// <summary>
        /// Compensates for a weighted LED op time.
        /// </summary>
        /// <param name="weightedLedOpTimeHours">The weigted LED op time in hours.</param>
        /// <returns>Factor between 0 and 1 that the current must be multiplied with to get the compensation.</returns>
        public double GetLFCFactor(double weightedLedOpTimeHours)
        {
            // Example: limit 90, EOL 80, gamma 1, lifetime 50000 h, 25000 h run gives 0.9 * (0.5 *
            // 0.2 + 0.8) = 0.81.
            double maxOutputFactor = LimitingFactor / 100.0;
            double eolOutput = EolOutput / 100.0;

            // Past end of life this ratio exceeds 1, so the factor keeps rising until the Min
            // below caps it.
            double weightedLedOutput = weightedLedOpTimeHours / LEDLifetime;
            double compensationFactor = maxOutputFactor * (Math.Pow(weightedLedOutput, CurveGamma) * (1 - eolOutput) + eolOutput);

            return Math.Min(compensationFactor, 1); // Factor must not excceed 1
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj is LuminousFluxCompensationProfile)
            {
                LuminousFluxCompensationProfile p = (LuminousFluxCompensationProfile)obj;
                // Gamma is compared as float; a value round-tripped through the byte command may
                // differ slightly and compare unequal.
                return p.CurveGamma == CurveGamma && p.EolOutput == EolOutput && p.LEDLifetime == LEDLifetime && p.LimitingFactor == LimitingFactor;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            return this.LEDLifetime.GetHashCode()
                ^ this.EolOutput.GetHashCode()
                ^ this.LimitingFactor.GetHashCode()
                ^ this.CurveGamma.GetHashCode();

        }

        #region ICloneable<LuminousFluxCompensationProfile> Members

        /// <summary>
        /// Creates the clone.
        /// </summary>
        /// <returns></returns>
        public LuminousFluxCompensationProfile Clone()
        {
            // Returns the same instance; this holds up only because every property has a private
            // setter, so the object is immutable.
            return this;
        }

        #endregion
    }
}
