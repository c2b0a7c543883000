using System;
using System.Collections.Generic;
using System.Linq;

namespace BridaLio.TeltaDor.Commands
{
    public class DaliAddressSwaper
    {
        public static DaliCommandEvgRequest CreateCommand(Dictionary<EvgTypeFunction, EvgAddress> changes)
        {
            // Works on the raw address bytes; a duplicate raw address throws in ToDictionary.
            var mapping = changes.ToDictionary(kv => kv.Key.Address.Address, kv => kv.Value.Address);
            var used = new HashSet<byte>(mapping.Keys.Concat(mapping.Values));
            byte substitute = 5;
            while (used.Contains(substitute))
                substitute++;
            var swaps = GenerateSwaps(mapping, substitute);
            // Puts the address into bits 1-7 with bit 0 set, e.g. 3 becomes 0x07.
            byte Shift(byte val) => (byte)((val << 1) | 1);
            using (var buffer = new System.IO.MemoryStream())
            using (var writer = new System.IO.BinaryWriter(buffer))
            {
                foreach (var (from, to) in swaps)
                {
                    // Each move is three bytes (0xA3, new, old) followed by three bytes (0x80,
                    // old, 0x80).
                    writer.Write((byte)0xA3);
                    writer.Write(Shift(to));
                    writer.Write(Shift(from));

                    writer.Write((byte)0x80);
                    writer.Write(Shift(from));
                    writer.Write((byte)0x80);
                }

                return new DaliCommandEvgRequest()
                {
                    Bytes = buffer.ToArray()
                };
            }
        }
        /// <summary>
        /// Every mapped target must also be a key, or FindCycle throws; the substitute address must
        /// be free and outside every cycle.
        /// </summary>
        public static List<(byte from, byte to)> GenerateSwaps(Dictionary<byte, byte> addressMapping, byte substituteAddress = 5)
        {
            var commands = new List<(byte from, byte to)>();

            // Track visited nodes
            var visited = new HashSet<byte>();

            // Process each unvisited address
            foreach (var address in addressMapping.Keys)
            {
                // Addresses already handled as part of an earlier cycle are skipped, so each cycle
                // is emitted once.
                if (visited.Contains(address))
                    continue;

                // Find cycle starting from this address
                var cycle = FindCycle(address, addressMapping);

                // Addresses that keep their value need no swap
                if (cycle.Count <= 1)
                {
                    visited.Add(address);
                    continue;
                }

                // Process the cycle based on its size
                if (cycle.Count == 2)
                {
                    // Special case for 2-element cycles
                    ProcessTwoElementCycle(cycle, commands, substituteAddress);
                }
                else
                {
                    // Standard algorithm for longer cycles
                    ProcessMultiElementCycle(cycle, commands, substituteAddress);
                }

                // Marking the whole cycle stops the same moves from being added again.
                foreach (var a in cycle)
                    visited.Add(a);
            }

            return commands;
        }

        private static List<byte> FindCycle(byte start, Dictionary<byte, byte> mapping)
        {
            var cycle = new List<byte>();
            byte current = start;
            do
            {
                cycle.Add(current);
                // Loops until it gets back to start; a chain that never returns to start (e.g.
                // 1→2, 2→2) does not end.
                current = mapping[current];
            } while (current != start);

            return cycle;
        }

        private static void ProcessTwoElementCycle(List<byte> cycle,
            List<(byte from, byte to)> commands,
            byte substituteAddress)
        {
            // For 2 elements A→B and B→A:
            // 1. Move A to substitute: A→5
            // 2. Move B to A: B→A
            // 3. Move substitute to B: 5→B

            var firstAddr = cycle[0];
            var secondAddr = cycle[1];

            // With cycle [1,2] and substitute 5: 1→5, 2→1, 5→2.
            commands.Add(new ValueTuple<byte, byte>(firstAddr, substituteAddress));
            commands.Add(new ValueTuple<byte, byte>(secondAddr, firstAddr));
            commands.Add(new ValueTuple<byte, byte>(substituteAddress, secondAddr));
        }

        private static void ProcessMultiElementCycle(List<byte> cycle,
            List<(byte from, byte to)> commands,
            byte substituteAddress)
        {
            // Move first address to substitute to break the cycle
            commands.Add(new ValueTuple<byte, byte>(cycle[0], substituteAddress));

            // Process in reverse order to avoid collisions
            for (int i = cycle.Count - 1; i >= 1; i--)
            {
                // For cycle [1,2,3] with substitute 5: 1→5, 3→1, 2→3, 5→2. Each target is already
                // free when it is written.
                commands.Add(new ValueTuple<byte, byte>(cycle[i], cycle[(i + 1) % cycle.Count]));
            }

            // Move from substitute to complete the cycle
            commands.Add(new ValueTuple<byte, byte>(substituteAddress, cycle[1]));
        }
    }

}
