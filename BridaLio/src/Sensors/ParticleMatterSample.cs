namespace BridaLio.Sensors
{
    /// <summary>
    /// Struktura koja predstavlja uzorak čestica u vazduhu
    /// </summary>
    public struct ParticleMatterSample
    {
        /// <summary>
        /// Veličina čestice u mikrometrima (μm), npr. 1.0, 2.5, 2.0, 10.0
        /// </summary>
        public ushort ParticleSize;

        /// <summary>
        /// Masena koncentracija čestica u miligramima po kubnom metru (mg/m³)
        /// </summary>
        public float? MassConcentration;

        /// <summary>
        /// Numerička koncentracija čestica u broju čestica po kubnom centimetru (#/cc)
        /// </summary>
        public float? NumberConcentration;
    }
}
