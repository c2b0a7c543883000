/*
 * Sixteen byte-coded settings, Value0 to Value15, each carrying WirelessOutputPower attributes:
 * one with a single number, and eight that add a HWDeviceTypes value and one or two version
 * strings. The single-argument numbers fall as the code rises, from 4.5 at Value0 to -22 at
 * Value15. The device rows cover SLC_Hub101, SLC_Hub102 and SLC_Hub103, and each has an _Asia twin
 * with identical numbers. SLC_Hub101 has separate rows for the strings "1.0"/"1.1" and for "1.2".
 * Some rows also set mayAlsoBeCertified to true.
 */
using BridaLio.TeltaDor.Commands;

namespace BridaLio
{
    /// <summary>
    /// The enum is backed by byte and only 0 to 15 are named, so a stored byte above 15 casts to an
    /// unnamed value with no attributes to read.
    /// </summary>
    public enum WirelessOutputPower : byte
    {
        /// <summary>
        /// Value0 has the highest single-argument number, 4.5. On SLC_Hub101 its rows read 15 for
        /// "1.0"/"1.1" and 17 for "1.2"; the "1.2" rows sit exactly 2 higher, a gap that holds for
        /// every member.
        /// </summary>
        [WirelessOutputPower(4.5)]
        [WirelessOutputPower(15,HWDeviceTypes.SLC_Hub101,"1.0","1.1", mayAlsoBeCertified:true)]
        [WirelessOutputPower(15,HWDeviceTypes.SLC_Hub101_Asia,"1.0","1.1", mayAlsoBeCertified:true)]
        [WirelessOutputPower(17,HWDeviceTypes.SLC_Hub101,"1.2", mayAlsoBeCertified:true)]
        [WirelessOutputPower(17,HWDeviceTypes.SLC_Hub101_Asia,"1.2", mayAlsoBeCertified:true)]
        [WirelessOutputPower(15,HWDeviceTypes.SLC_Hub102,"1.0", mayAlsoBeCertified:true)]
        [WirelessOutputPower(15,HWDeviceTypes.SLC_Hub102_Asia,"1.0", mayAlsoBeCertified:true)]
        [WirelessOutputPower(15,HWDeviceTypes.SLC_Hub103,"1.0", mayAlsoBeCertified:true)]
        [WirelessOutputPower(15,HWDeviceTypes.SLC_Hub103_Asia,"1.0", mayAlsoBeCertified:true)]
        Value0 = 0,
        /// <summary>
        /// The device rows for Value1 repeat those of Value0 exactly (15 and 17), while the
        /// single-argument number drops from 4.5 to 2.5. On the listed hubs, Value0 and Value1
        /// therefore give the same device number.
        /// </summary>
        [WirelessOutputPower(2.5)]
        [WirelessOutputPower(15,HWDeviceTypes.SLC_Hub101,"1.0","1.1", mayAlsoBeCertified:true)]
        [WirelessOutputPower(15,HWDeviceTypes.SLC_Hub101_Asia,"1.0","1.1", mayAlsoBeCertified:true)]
        [WirelessOutputPower(17,HWDeviceTypes.SLC_Hub101,"1.2", mayAlsoBeCertified:true)]
        [WirelessOutputPower(17,HWDeviceTypes.SLC_Hub101_Asia,"1.2", mayAlsoBeCertified:true)]
        [WirelessOutputPower(15,HWDeviceTypes.SLC_Hub102,"1.0", mayAlsoBeCertified:true)]
        [WirelessOutputPower(15,HWDeviceTypes.SLC_Hub102_Asia,"1.0", mayAlsoBeCertified:true)]
        [WirelessOutputPower(15,HWDeviceTypes.SLC_Hub103,"1.0", mayAlsoBeCertified:true)]
        [WirelessOutputPower(15,HWDeviceTypes.SLC_Hub103_Asia,"1.0", mayAlsoBeCertified:true)]
        Value1 = 1,
        /// <summary>
        /// Value2 is the third code with the same device rows, 15 and 17; only its single-argument
        /// number of 1 tells it apart from Value0 and Value1 on the listed hubs.
        /// </summary>
        [WirelessOutputPower(1)]
        [WirelessOutputPower(15,HWDeviceTypes.SLC_Hub101,"1.0","1.1", mayAlsoBeCertified:true)]
        [WirelessOutputPower(15,HWDeviceTypes.SLC_Hub101_Asia,"1.0","1.1", mayAlsoBeCertified:true)]
        [WirelessOutputPower(17,HWDeviceTypes.SLC_Hub101,"1.2", mayAlsoBeCertified:true)]
        [WirelessOutputPower(17,HWDeviceTypes.SLC_Hub101_Asia,"1.2", mayAlsoBeCertified:true)]
        [WirelessOutputPower(15,HWDeviceTypes.SLC_Hub102,"1.0", mayAlsoBeCertified:true)]
        [WirelessOutputPower(15,HWDeviceTypes.SLC_Hub102_Asia,"1.0", mayAlsoBeCertified:true)]
        [WirelessOutputPower(15,HWDeviceTypes.SLC_Hub103,"1.0", mayAlsoBeCertified:true)]
        [WirelessOutputPower(15,HWDeviceTypes.SLC_Hub103_Asia,"1.0", mayAlsoBeCertified:true)]
        Value2 = 2,
        /// <summary>
        /// Value3 is where the device rows first drop, to 14 and 16, and it is the last code where
        /// every device row sets mayAlsoBeCertified.
        /// </summary>
        [WirelessOutputPower(-0.5)]
        [WirelessOutputPower(14,HWDeviceTypes.SLC_Hub101,"1.0","1.1", mayAlsoBeCertified:true)]
        [WirelessOutputPower(14,HWDeviceTypes.SLC_Hub101_Asia,"1.0","1.1", mayAlsoBeCertified:true)]
        [WirelessOutputPower(16,HWDeviceTypes.SLC_Hub101,"1.2", mayAlsoBeCertified:true)]
        [WirelessOutputPower(16,HWDeviceTypes.SLC_Hub101_Asia,"1.2", mayAlsoBeCertified:true)]
        [WirelessOutputPower(14,HWDeviceTypes.SLC_Hub102,"1.0", mayAlsoBeCertified:true)]
        [WirelessOutputPower(14,HWDeviceTypes.SLC_Hub102_Asia,"1.0", mayAlsoBeCertified:true)]
        [WirelessOutputPower(14,HWDeviceTypes.SLC_Hub103,"1.0", mayAlsoBeCertified:true)]
        [WirelessOutputPower(14,HWDeviceTypes.SLC_Hub103_Asia,"1.0", mayAlsoBeCertified:true)]
        Value3 = 3,
        /// <summary>
        /// From Value4 on, the SLC_Hub102 and SLC_Hub103 rows and their _Asia twins drop
        /// mayAlsoBeCertified, while the SLC_Hub101 rows keep it. The device rows are the same as
        /// for Value3 (14 and 16).
        /// </summary>
        [WirelessOutputPower(-1.5)]
        [WirelessOutputPower(14,HWDeviceTypes.SLC_Hub101,"1.0","1.1", mayAlsoBeCertified:true)]
        [WirelessOutputPower(14,HWDeviceTypes.SLC_Hub101_Asia,"1.0","1.1", mayAlsoBeCertified:true)]
        [WirelessOutputPower(16,HWDeviceTypes.SLC_Hub101,"1.2", mayAlsoBeCertified:true)]
        [WirelessOutputPower(16,HWDeviceTypes.SLC_Hub101_Asia,"1.2", mayAlsoBeCertified:true)]
        [WirelessOutputPower(14,HWDeviceTypes.SLC_Hub102,"1.0")]
        [WirelessOutputPower(14,HWDeviceTypes.SLC_Hub102_Asia,"1.0")]
        [WirelessOutputPower(14,HWDeviceTypes.SLC_Hub103,"1.0")]
        [WirelessOutputPower(14,HWDeviceTypes.SLC_Hub103_Asia,"1.0")]
        Value4 = 4,
        /// <summary>
        /// From Value5 on, the SLC_Hub101 "1.0"/"1.1" row is exactly 16 above the single-argument
        /// number: 13 against -3 here, and -6 against -22 at Value15. The SLC_Hub102 and SLC_Hub103
        /// rows match that row throughout.
        /// </summary>
        [WirelessOutputPower(-3)]
        [WirelessOutputPower(13,HWDeviceTypes.SLC_Hub101,"1.0","1.1", mayAlsoBeCertified:true)]
        [WirelessOutputPower(13,HWDeviceTypes.SLC_Hub101_Asia,"1.0","1.1", mayAlsoBeCertified:true)]
        [WirelessOutputPower(15,HWDeviceTypes.SLC_Hub101,"1.2", mayAlsoBeCertified:true)]
        [WirelessOutputPower(15,HWDeviceTypes.SLC_Hub101_Asia,"1.2", mayAlsoBeCertified:true)]
        [WirelessOutputPower(13,HWDeviceTypes.SLC_Hub102,"1.0")]
        [WirelessOutputPower(13,HWDeviceTypes.SLC_Hub102_Asia,"1.0")]
        [WirelessOutputPower(13,HWDeviceTypes.SLC_Hub103,"1.0")]
        [WirelessOutputPower(13,HWDeviceTypes.SLC_Hub103_Asia,"1.0")]
        Value5 = 5,
        /// <summary>
        /// From here on, the single-argument number falls by 2 per code, from -4 down to -22 at
        /// Value15. From Value7 on, the device rows also fall by 2 per code.
        /// </summary>
        [WirelessOutputPower(-4)]
        [WirelessOutputPower(12,HWDeviceTypes.SLC_Hub101,"1.0","1.1", mayAlsoBeCertified:true)]
        [WirelessOutputPower(12,HWDeviceTypes.SLC_Hub101_Asia,"1.0","1.1", mayAlsoBeCertified:true)]
        [WirelessOutputPower(14,HWDeviceTypes.SLC_Hub101,"1.2", mayAlsoBeCertified:true)]
        [WirelessOutputPower(14,HWDeviceTypes.SLC_Hub101_Asia,"1.2", mayAlsoBeCertified:true)]
        [WirelessOutputPower(12,HWDeviceTypes.SLC_Hub102,"1.0")]
        [WirelessOutputPower(12,HWDeviceTypes.SLC_Hub102_Asia,"1.0")]
        [WirelessOutputPower(12,HWDeviceTypes.SLC_Hub103,"1.0")]
        [WirelessOutputPower(12,HWDeviceTypes.SLC_Hub103_Asia,"1.0")]
        Value6 = 6,
        /// <summary>
        /// Value7 is the last code whose SLC_Hub101 rows set mayAlsoBeCertified; its rows read 10
        /// and 12.
        /// </summary>
        [WirelessOutputPower(-6)]
        [WirelessOutputPower(10,HWDeviceTypes.SLC_Hub101,"1.0","1.1", mayAlsoBeCertified:true)]
        [WirelessOutputPower(10,HWDeviceTypes.SLC_Hub101_Asia,"1.0","1.1", mayAlsoBeCertified:true)]
        [WirelessOutputPower(12,HWDeviceTypes.SLC_Hub101,"1.2", mayAlsoBeCertified:true)]
        [WirelessOutputPower(12,HWDeviceTypes.SLC_Hub101_Asia,"1.2", mayAlsoBeCertified:true)]
        [WirelessOutputPower(10,HWDeviceTypes.SLC_Hub102,"1.0")]
        [WirelessOutputPower(10,HWDeviceTypes.SLC_Hub102_Asia,"1.0")]
        [WirelessOutputPower(10,HWDeviceTypes.SLC_Hub103,"1.0")]
        [WirelessOutputPower(10,HWDeviceTypes.SLC_Hub103_Asia,"1.0")]
        Value7 = 7,
        /// <summary>
        /// From Value8 on, no row sets mayAlsoBeCertified, so the flag appears only on Value0 to
        /// Value7.
        /// </summary>
        [WirelessOutputPower(-8)]
        [WirelessOutputPower(8,HWDeviceTypes.SLC_Hub101,"1.0","1.1")]
        [WirelessOutputPower(8,HWDeviceTypes.SLC_Hub101_Asia,"1.0","1.1")]
        [WirelessOutputPower(10,HWDeviceTypes.SLC_Hub101,"1.2")]
        [WirelessOutputPower(10,HWDeviceTypes.SLC_Hub101_Asia,"1.2")]
        [WirelessOutputPower(8,HWDeviceTypes.SLC_Hub102,"1.0")]
        [WirelessOutputPower(8,HWDeviceTypes.SLC_Hub102_Asia,"1.0")]
        [WirelessOutputPower(8,HWDeviceTypes.SLC_Hub103,"1.0")]
        [WirelessOutputPower(8,HWDeviceTypes.SLC_Hub103_Asia,"1.0")]
        Value8 = 8,
        /// <summary>
        /// The device rows are 6 and 8 and the single number is -10; each step down still lowers
        /// every row by 2.
        /// </summary>
        [WirelessOutputPower(-10)]
        [WirelessOutputPower(6,HWDeviceTypes.SLC_Hub101,"1.0","1.1")]
        [WirelessOutputPower(6,HWDeviceTypes.SLC_Hub101_Asia,"1.0","1.1")]
        [WirelessOutputPower(8,HWDeviceTypes.SLC_Hub101,"1.2")]
        [WirelessOutputPower(8,HWDeviceTypes.SLC_Hub101_Asia,"1.2")]
        [WirelessOutputPower(6,HWDeviceTypes.SLC_Hub102,"1.0")]
        [WirelessOutputPower(6,HWDeviceTypes.SLC_Hub102_Asia,"1.0")]
        [WirelessOutputPower(6,HWDeviceTypes.SLC_Hub103,"1.0")]
        [WirelessOutputPower(6,HWDeviceTypes.SLC_Hub103_Asia,"1.0")]
        Value9 = 9,
        /// <summary>
        /// Worked check: starting from Value7 at 10 for SLC_Hub102, three steps of 2 give the 4 in
        /// its row here.
        /// </summary>
        [WirelessOutputPower(-12)]
        [WirelessOutputPower(4,HWDeviceTypes.SLC_Hub101,"1.0","1.1")]
        [WirelessOutputPower(4,HWDeviceTypes.SLC_Hub101_Asia,"1.0","1.1")]
        [WirelessOutputPower(6,HWDeviceTypes.SLC_Hub101,"1.2")]
        [WirelessOutputPower(6,HWDeviceTypes.SLC_Hub101_Asia,"1.2")]
        [WirelessOutputPower(4,HWDeviceTypes.SLC_Hub102,"1.0")]
        [WirelessOutputPower(4,HWDeviceTypes.SLC_Hub102_Asia,"1.0")]
        [WirelessOutputPower(4,HWDeviceTypes.SLC_Hub103,"1.0")]
        [WirelessOutputPower(4,HWDeviceTypes.SLC_Hub103_Asia,"1.0")]
        Value10 = 10,
        /// <summary>
        /// SLC_Hub101 "1.2" reads 4 here, the same as the "1.0"/"1.1" row of Value10, because "1.2"
        /// is 2 higher and each code is 2 lower.
        /// </summary>
        [WirelessOutputPower(-14)]
        [WirelessOutputPower(2,HWDeviceTypes.SLC_Hub101,"1.0","1.1")]
        [WirelessOutputPower(2,HWDeviceTypes.SLC_Hub101_Asia,"1.0","1.1")]
        [WirelessOutputPower(4,HWDeviceTypes.SLC_Hub101,"1.2")]
        [WirelessOutputPower(4,HWDeviceTypes.SLC_Hub101_Asia,"1.2")]
        [WirelessOutputPower(2,HWDeviceTypes.SLC_Hub102,"1.0")]
        [WirelessOutputPower(2,HWDeviceTypes.SLC_Hub102_Asia,"1.0")]
        [WirelessOutputPower(2,HWDeviceTypes.SLC_Hub103,"1.0")]
        [WirelessOutputPower(2,HWDeviceTypes.SLC_Hub103_Asia,"1.0")]
        Value11 = 11,
        /// <summary>
        /// Value12 is the first code where a device row reaches 0: SLC_Hub101 "1.0"/"1.1",
        /// SLC_Hub102 and SLC_Hub103 all read 0, while "1.2" reads 2.
        /// </summary>
        [WirelessOutputPower(-16)]
        [WirelessOutputPower(0,HWDeviceTypes.SLC_Hub101,"1.0","1.1")]
        [WirelessOutputPower(0,HWDeviceTypes.SLC_Hub101_Asia,"1.0","1.1")]
        [WirelessOutputPower(2,HWDeviceTypes.SLC_Hub101,"1.2")]
        [WirelessOutputPower(2,HWDeviceTypes.SLC_Hub101_Asia,"1.2")]
        [WirelessOutputPower(0,HWDeviceTypes.SLC_Hub102,"1.0")]
        [WirelessOutputPower(0,HWDeviceTypes.SLC_Hub102_Asia,"1.0")]
        [WirelessOutputPower(0,HWDeviceTypes.SLC_Hub103,"1.0")]
        [WirelessOutputPower(0,HWDeviceTypes.SLC_Hub103_Asia,"1.0")]
        Value12 = 12,
        /// <summary>
        /// The device rows turn negative here, -2 for most rows and 0 for SLC_Hub101 "1.2", which
        /// reaches 0 one code later than the others.
        /// </summary>
        [WirelessOutputPower(-18)]
        [WirelessOutputPower(-2,HWDeviceTypes.SLC_Hub101,"1.0","1.1")]
        [WirelessOutputPower(-2,HWDeviceTypes.SLC_Hub101_Asia,"1.0","1.1")]
        [WirelessOutputPower(0,HWDeviceTypes.SLC_Hub101,"1.2")]
        [WirelessOutputPower(0,HWDeviceTypes.SLC_Hub101_Asia,"1.2")]
        [WirelessOutputPower(-2,HWDeviceTypes.SLC_Hub102,"1.0")]
        [WirelessOutputPower(-2,HWDeviceTypes.SLC_Hub102_Asia,"1.0")]
        [WirelessOutputPower(-2,HWDeviceTypes.SLC_Hub103,"1.0")]
        [WirelessOutputPower(-2,HWDeviceTypes.SLC_Hub103_Asia,"1.0")]
        Value13 = 13,
        /// <summary>
        /// The rows read -4 and -2 against a single number of -20.
        /// </summary>
        [WirelessOutputPower(-20)]
        [WirelessOutputPower(-4,HWDeviceTypes.SLC_Hub101,"1.0","1.1")]
        [WirelessOutputPower(-4,HWDeviceTypes.SLC_Hub101_Asia,"1.0","1.1")]
        [WirelessOutputPower(-2,HWDeviceTypes.SLC_Hub101,"1.2")]
        [WirelessOutputPower(-2,HWDeviceTypes.SLC_Hub101_Asia,"1.2")]
        [WirelessOutputPower(-4,HWDeviceTypes.SLC_Hub102,"1.0")]
        [WirelessOutputPower(-4,HWDeviceTypes.SLC_Hub102_Asia,"1.0")]
        [WirelessOutputPower(-4,HWDeviceTypes.SLC_Hub103,"1.0")]
        [WirelessOutputPower(-4,HWDeviceTypes.SLC_Hub103_Asia,"1.0")]
        Value14 = 14,
        /// <summary>
        /// Value15 ends the table with the lowest numbers: -22 for the single number, -6 on most
        /// device rows and -4 on SLC_Hub101 "1.2".
        /// </summary>
        [WirelessOutputPower(-22)]
        [WirelessOutputPower(-6,HWDeviceTypes.SLC_Hub101,"1.0","1.1")]
        [WirelessOutputPower(-6,HWDeviceTypes.SLC_Hub101_Asia,"1.0","1.1")]
        [WirelessOutputPower(-4,HWDeviceTypes.SLC_Hub101,"1.2")]
        [WirelessOutputPower(-4,HWDeviceTypes.SLC_Hub101_Asia,"1.2")]
        [WirelessOutputPower(-6,HWDeviceTypes.SLC_Hub102,"1.0")]
        [WirelessOutputPower(-6,HWDeviceTypes.SLC_Hub102_Asia,"1.0")]
        [WirelessOutputPower(-6,HWDeviceTypes.SLC_Hub103,"1.0")]
        [WirelessOutputPower(-6,HWDeviceTypes.SLC_Hub103_Asia,"1.0")]
        Value15 = 15
    }
}
