/*
 * Four byte settings for luminous flux compensation, grouped in one value type.
 */
namespace BridaLio.TeltaDor.Commands
{
    public struct LuminousFluxCompensationProperties
    {
        public byte Lifetime;
        public byte EolOutput;
        public byte LimitingFactor;
        public byte CurveGamma;
    }
}
