/*
 * A per-firmware update recipe: the timeouts, waits and retry settings, plus the command that
 * starts flashing, whose polling interval and retry count come back as out values. It also turns
 * the status reply, and later the device itself, into a FirmwareUpdateResult.
 */
using BridaLio.TeltaDor.Commands;

namespace BridaLio.FirmwareUpdate
{
    public interface IFirmwareUpdateInfo
    {
        int FlashTimout { get; }

        DeviceProperties AfterUpdateRefreshProperties { get; }

        int WaitTimeAfterUpdate { get; }

        int AfterUpdateRefreshPropertiesRetryCount { get; }

        int AfterUpdateRefreshInterval { get; }

        FirmwareUpdateCommand GetStartFlashCommand(out int checkInterval, out int retryCount);   
        slControlDevice.FirmwareUpdateResult GetStartFlashCommandResult(FirmwareUpdateCommand statusResponse);  
        slControlDevice.FirmwareUpdateResult AfterUpdateCheck(slControlDevice device);
    }
}
