/*
 * A callback that a DeviceRefreshScheduler passes itself to, receiving a TaskQuotaGroups value
 * back.
 */
using BridaLio.TeltaDor.Commands;

namespace BridaLio.DeviceManagement;

public interface  IDeviceRefreshQuotaRequestHandler
{
    DeviceRefreshScheduler.TaskQuotaGroups GetTaskQuotaGroup(DeviceRefreshScheduler sender);
}
