/*
 * Four DALI control modes as bytes, numbered 0 to 3 without gaps.
 */
namespace BridaLio.Colors
{
    public enum DaliControlMode : byte
    {
        DT6 = 0,
        Scene = 1,
        DT8Tc = 2,
        DT8RGBWAF = 3
    }
}
