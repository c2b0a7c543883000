/*
 * Maps color-capable functionality flags to channel output descriptions and back. It swaps the
 * byte values 254 and 255, and reads and writes ChannelColorConfig in a binary layout. That layout
 * is five single bytes, then a count byte followed by that many base/motion pairs, then a count
 * byte followed by that many volume control bytes. Reader and writer follow the same order, so a
 * config written by one reads back through the other.
 */
using System.IO;
using System.Linq;

namespace BridaLio.Colors;

public static class ColorHelpingExtensions
{
    public static readonly Dali2Functionalities[] ColoringFunctionalities = [Dali2Functionalities.DT8Tc, Dali2Functionalities.DT8RGBWAF];
    public static readonly ChannelOutputDescription[] ColoringDescriptions = [ChannelOutputDescription.DT8Tc, ChannelOutputDescription.DT8RGBWAF];

    /// <summary>
    /// True when func contains all bits of either DT8Tc or DT8RGBWAF, even if other flags are also
    /// set.
    /// </summary>
    public static bool IsColoringFunctionality(this Dali2Functionalities func)
        => ColoringFunctionalities.Any(color => (color & func) == color);

    /// <summary>
    /// DT8RGBWAF is tested first, so a value carrying both flags maps to DT8RGBWAF.
    /// </summary>
    public static ChannelOutputDescription ToOutputDescription(this Dali2Functionalities func)
    {
        if (func.HasFlag(Dali2Functionalities.DT8RGBWAF))
            return ChannelOutputDescription.DT8RGBWAF;
        if (func.HasFlag(Dali2Functionalities.DT8Tc))
            return ChannelOutputDescription.DT8Tc;
        return ChannelOutputDescription.Undefined;
    }

    public static bool IsColoringDescription(this ChannelOutputDescription desc)
        => ColoringDescriptions.Contains(desc);

    public static Dali2Functionalities ToEvgFunctionalities(this ChannelOutputDescription desc)
        => desc switch
        {
            ChannelOutputDescription.DT8Tc => Dali2Functionalities.DT8Tc,
            ChannelOutputDescription.DT8RGBWAF => Dali2Functionalities.DT8RGBWAF,
            _ => Dali2Functionalities.None
        };

    public static byte SwitchFEtoFF(this byte value)
        => value == 254 ? (byte)255 : value;

    /// <summary>
    /// Applies the swap to each of the four bytes on its own; e.g. 0x00FE10FE becomes 0x00FF10FF.
    /// </summary>
    public static uint SwitchFEtoFF(this uint value)
    {
        uint outVal = 0;
        for (int i = 0; i < 4; i++)
        {
            uint bitmask = (uint)(0xFF << i * 8);
            uint current = (value & bitmask) >> i * 8;
            if (current == 254)
                current = 255;
            outVal |= current << i * 8;
        }
        return outVal;
    }

    /// <summary>
    /// The per-byte reverse of SwitchFEtoFF: each 255 byte becomes 254, and all other bytes are
    /// kept.
    /// </summary>
    public static uint SwitchFFtoFE(this uint value)
    {
        uint outVal = 0;
        for (int i = 0; i < 4; i++)
        {
            uint bitmask = (uint)(0xFF << i * 8);
            uint current = (value & bitmask) >> i * 8;
            if (current == 255)
                current = 254;
            outVal |= current << i * 8;
        }
        return outVal;
    }

    /// <summary>
    /// Object initializer members run in textual order, and ToArray runs the Select at once, so
    /// bytes are read in layout order. ReadByte throws at end of stream, while ReadBytes can return
    /// fewer bytes than the count.
    /// </summary>
    public static ChannelColorConfig BytesToChannelColorConfig(this BinaryReader reader)
        => new()
        {
            Mode = reader.ReadByte(),
            BaseColor = reader.ReadByte(),
            MotionColor = reader.ReadByte(),
            FadingTime = reader.ReadByte(),
            Reserved = reader.ReadByte(),
            DimItemColors = Enumerable.Range(0, reader.ReadByte()).Select(i => new ColorDimProfile()
            {
                BaseColor = reader.ReadByte(),
                MotionColor = reader.ReadByte(),
            }).ToArray(),
            VolumeControlColors = reader.ReadBytes(reader.ReadByte())
        };

    public static void ChannelColorConfigToBytes(this BinaryWriter writer, ChannelColorConfig config)
    {
        writer.Write(config.Mode);
        writer.Write(config.BaseColor);
        writer.Write(config.MotionColor);
        writer.Write(config.FadingTime);
        writer.Write(config.Reserved);
        // Counts are written as single bytes, so the layout carries at most 255 entries per array;
        // a null array is written as count 0 and reads back as an empty array.
        writer.Write((byte)(config.DimItemColors?.Length ?? 0));
        if (config.DimItemColors != null)
            foreach (var item in config.DimItemColors)
            {
                writer.Write(item.BaseColor);
                writer.Write(item.MotionColor);
            }
        writer.Write((byte)(config.VolumeControlColors?.Length ?? 0));
        if (config.VolumeControlColors != null)
            writer.Write(config.VolumeControlColors);
    }
}
