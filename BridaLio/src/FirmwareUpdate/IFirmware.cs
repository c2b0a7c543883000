/*
 * A contract for a firmware image. It holds the image's version, release data, size, checksum and
 * content stream, and it can save to a stream, to a named file or without arguments. It also
 * validates itself and checks a slControlDevice's type, compatibility and current firmware version
 * against the image. GetFirmwareUpdateInfo supplies the IFirmwareUpdateInfo that carries the flash
 * commands and the post-update checks.
 */
using System;
using System.Diagnostics.Contracts;
using System.IO;
using BridaLio.TeltaDor.Commands;

namespace BridaLio.FirmwareUpdate;   

public interface IFirmware
{
    Version Version { get; }
    DateTime ReleaseDate { get; }
    string ReleaseNotes { get; }
    uint Size { get; }
    ushort Info { get; }
    ushort CheckSum { get; set; }
    string FileName { get; set; }
    bool IsChecksumValid { get; }
    MemoryStream Stream { get; }
    uint? InternalFlashTargetAddress { get; set; }
    byte? OffsetInFileOfSourceData { get; }
    ushort? SourceBlockNumber { get; }
    ushort FirmwareId { get; }
    ushort? SubVersion { get; }
    string VersionAsString { get; }
    void Save();
    void Save(Stream stream);
    void Save(string fileName);
    void Validate();
    bool IsDeviceCompatible(slControlDevice device);
    bool IsValidForDeviceType(HWDeviceTypes deviceType);
    bool IsNewerFirmware(slControlDevice device);
    bool IsOlderFirmware(slControlDevice device);
    /// <summary>
    /// It is marked [Pure] from System.Diagnostics.Contracts, so callers and contract tools may
    /// treat the call as free of visible side effects.
    /// </summary>
    [Pure] IFirmwareUpdateInfo GetFirmwareUpdateInfo();
    Version GetCurrentFirmwareVersion(slControlDevice device);
    string GetCurrentFirmwareVersionAsString(slControlDevice device);
    [Pure]
    Version GetHardwareVersion(slControlDevice device);
}
