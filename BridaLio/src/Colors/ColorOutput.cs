/*
 * Carries one channel's color bytes, their byte count and the DALI control mode.
 */
namespace BridaLio.Colors
{
    public class ColorOutput
    {
        public byte Channel { get; set; }
        public byte ColorByteCount { get; set; }
        public DaliControlMode DaliControlMode { get; set; }
        public byte[] ColorBytes { get; set; }
    }
}
