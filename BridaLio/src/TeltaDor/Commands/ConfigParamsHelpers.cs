/*
 * Splits configuration sub-commands into batches whose estimated payload stays within 90 bytes.
 * GetPayloadSize estimates each command by looking up the member of ConfigParamsMaxDataLengths
 * with the same name. GetWriteRequest adds one command to the first existing write request that
 * still has room, judged by that request's current serialized size. GetReadRequests packs many
 * commands first-fit into groups and turns each group into one GetConfigParamsRequest.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BridaLio.TeltaDor.Commands
{
    public static class ConfigParamsHelpers
    {
        private const int MAX_PAYLOAD = 90;
        
        /// <summary>
        /// Each command costs 2 bytes plus its maximum data length, matched by enum name; a command
        /// whose name has no counterpart adds nothing. For example, a command with a maximum length
        /// of 4 counts as 6.
        /// </summary>
        private static int GetPayloadSize(SpecificConfigSubCommands[] commands)
        {            
            int payloadSize = 0;
            foreach (SpecificConfigSubCommands command in commands)
            {
                ConfigParamsMaxDataLengths maxParamLength;
                if (Enum.TryParse(Enum.GetName(typeof(SpecificConfigSubCommands), command), out maxParamLength))
                {
                    payloadSize += 2; // One for the header, one for command id
                    payloadSize += (byte)maxParamLength;
                }

            }

            return payloadSize;
        }

        /// <summary>
        /// Extension method on the caller's list; it returns the request that now carries the
        /// command. Existing requests are tried in list order, and a new one is appended only when
        /// none has room.
        /// </summary>
        public static SetConfigParamsRequest GetWriteRequest(this List<SetConfigParamsRequest> list, SpecificConfigSubCommands command)
        {
            if (list == null)
                list = new List<SetConfigParamsRequest>();

            if (list.Count > 0)
            {
                int payloadSize = GetPayloadSize(new[]
                {
                    command
                });

                foreach (SetConfigParamsRequest req in list)
                {
                    // Fit is judged against the request's current GetData output plus the new
                    // command's estimate, which is computed once before the loop.
                    if (req.GetData().Length + payloadSize <= MAX_PAYLOAD)
                    {
                        req.CommandsToSend.Add(command);
                        return req;
                    }
                }

                list.Add(new SetConfigParamsRequest());
            }
            else
            {
                list.Add(new SetConfigParamsRequest());
            }

            list.Last().CommandsToSend.Add(command);
            return list.Last();
        }

        /// <summary>
        /// Add commands where Func<bool> is true
        /// </summary>
        /// <returns>array batched by MAX payload size</returns>
        public static GetConfigParamsRequest[] GetReadRequests(Dictionary<SpecificConfigSubCommands, Func<bool>> commands)
        {
            // Each predicate runs once, while the overload below enumerates the filtered sequence,
            // and only commands whose predicate returns true are batched.
            return GetReadRequests(commands.Where(pair => pair.Value()).Select(pair => pair.Key));
        }

        /// <summary>
        /// <para>Always adds all commands</para>
        /// </summary>
        /// <returns>array batched by MAX payload size</returns>
        public static GetConfigParamsRequest[] GetReadRequests(params SpecificConfigSubCommands[] configParams)
        {
            return GetReadRequests(configParams.AsEnumerable());
        }

        /// <summary>
        /// First-fit packing: each command goes into the earliest group whose summed estimate plus
        /// its own stays at or under 90, and otherwise into a new group. Estimates of 40, 40 and 40
        /// give groups {40, 40} and {40}. An empty sequence still produces one request with an
        /// empty DataSelect.
        /// </summary>
        public static GetConfigParamsRequest[] GetReadRequests(IEnumerable<SpecificConfigSubCommands> commands)
        {
            if (commands == null) return null;
            
            List<List<SpecificConfigSubCommands>> configParams = new List<List<SpecificConfigSubCommands>>();
            configParams.Add(new List<SpecificConfigSubCommands>());

            foreach (SpecificConfigSubCommands command in commands)
            {
                bool alreadyAdded = false;
                foreach (List<SpecificConfigSubCommands> configParam in configParams)
                {
                    int payloadSize = GetPayloadSize(configParam.ToArray());
                    int newPayloadSize = GetPayloadSize(new[] {command});
                    if (payloadSize + newPayloadSize <= MAX_PAYLOAD)
                    {
                        configParam.Add(command);
                        alreadyAdded = true;
                        break;
                    }
                }

                if (!alreadyAdded)
                {
                    configParams.Add(new[] {command}.ToList());
                }
            }

            var list = new List<GetConfigParamsRequest>();
            foreach (List<SpecificConfigSubCommands> configParam in configParams)
            {
                // The unchecked cast turns each enum value into its ushort code for DataSelect.
                ushort[] cmdBytes =
                    Array.ConvertAll(configParam.ToArray(), item => unchecked((ushort) item));
                list.Add(new GetConfigParamsRequest
                    {
                        DataSelect = cmdBytes
                    });
            }

            return list.ToArray();
        }
    }
}
