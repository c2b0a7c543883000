/*
 * Converts between a raw 8-bit brightness value and lux by linear interpolation over a table of
 * measured points. Both directions scan the same rows in ascending order and blend the two rows
 * that bracket the input.
 */
using System;
using System.Linq;

namespace BridaLio.Sensors
{
    public static class BrightnessSensor
    {
        //Table of value-lux data extracted from the actual sensor
        private static readonly uint [,] VALUE_LUX_TABLE = new uint[,]
        {
            { 0, 0},
            { 10, 6},
            { 30, 23},
            { 50, 50},
            { 70, 83},
            { 90, 120},
            { 100, 153},
            { 110, 186},
            { 120, 216},
            { 130, 262},
            { 140, 306},
            { 150, 360},
            { 160, 416},
            { 170, 490},
            { 180, 570},
            { 190, 650},
            { 200, 765},
            { 210, 885},
            { 220, 1010},
            { 230, 1180},
            { 240, 1360},
            { 245, 1480},
            { 250, 1600},
            { 255, 1720},

        };

        /// <summary>
        /// Moves from v1 toward v2 by the fraction f, where 0 gives v1 and 1 gives v2, then rounds
        /// to the nearest whole number.
        /// </summary>
        private static uint Lerp(uint v1, uint v2, double f)
        {
            return (uint)Math.Round((v1 * (1.0d - f)) + (v2 * f));
        }

        public static uint ValueToLux(byte value)
        {
            // Length on a 2-D array counts every cell, so halving it gives the row count. Starting
            // at 1 keeps row i-1 available as the lower bracket.
            for(int i = 1; i < VALUE_LUX_TABLE.Length/2; i++)
            {
                if (VALUE_LUX_TABLE[i, 0] >= value)
                {
                    uint v1 = VALUE_LUX_TABLE[i - 1, 0];
                    uint v2 = VALUE_LUX_TABLE[i, 0];
                    // Example: value 125 stops at row 130, so f = (125-120)/10 = 0.5, and 216 and
                    // 262 blend to 239 lux.
                    double f = (1.0d * (value - v1)) / (v2 - v1);
                    return Lerp(VALUE_LUX_TABLE[i - 1, 1], VALUE_LUX_TABLE[i, 1], f);
                }
            }

            // The last row covers 255, so every byte value returns inside the loop.
            return 0;
        }

        public static byte LuxToValue(uint lux)
        {
            // Any lux at or above the last row's 1720 returns 255 before interpolation.
            if(lux >= VALUE_LUX_TABLE[VALUE_LUX_TABLE.Length/2 -1, 1])
            {
                return (byte)VALUE_LUX_TABLE[VALUE_LUX_TABLE.Length / 2 - 1, 0];
            }

            for (int i = 1; i < VALUE_LUX_TABLE.Length / 2; i++)
            {
                if (VALUE_LUX_TABLE[i, 1] >= lux)
                {
                    uint v1 = VALUE_LUX_TABLE[i - 1, 1];
                    uint v2 = VALUE_LUX_TABLE[i, 1];
                    // This reverses the trace above: 239 lux stops at 262, so f = 23/46 = 0.5,
                    // which maps back to value 125.
                    double f = (1.0d * (lux - v1)) / (v2 - v1);
                    return (byte)Lerp(VALUE_LUX_TABLE[i - 1, 0], VALUE_LUX_TABLE[i, 0], f);
                }
            }

            return 0;
        }
    }
}
