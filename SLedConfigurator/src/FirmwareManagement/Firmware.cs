/*
 * Models firmware images, each with a version and file path, and lets callers ask whether two
 * images target the same kind of device so that their versions can be compared. Region-bound
 * images match only when both the concrete class and Region are equal. Second-generation images
 * match on ID, and the remaining kinds match on class alone.
 */
using System;

namespace SLedConfigurator.FirmwareManagement
{
	public abstract class FirmwareVersion
	{
	  public Version Version { get; set; }
	  public String Path { get; set; }

    public abstract bool IsSameType(FirmwareVersion other);
  }

  public abstract class RegionFirmwareVersion : FirmwareVersion
  {
    public String Region { get; set; }

    public override bool IsSameType(FirmwareVersion other)
    {
      // Region is compared with string equality, so two images whose Region is null also match.
      return other is RegionFirmwareVersion && ((RegionFirmwareVersion)other).Region == Region;
    }
  }

  public class Gen1Firmware : RegionFirmwareVersion
  {
    public override bool IsSameType(FirmwareVersion other)
    {
      return other is Gen1Firmware && base.IsSameType(other);
    }
  }

  public class Gen2Firmware : FirmwareVersion
  {
    public int ID { get; set; }

    public override bool IsSameType(FirmwareVersion other)
    {
      return other is Gen2Firmware && ID == ((Gen2Firmware)other).ID;
    }
  }

  public class USBStickFirmware : RegionFirmwareVersion
  {
    public override bool IsSameType(FirmwareVersion other)
    {
      return other is USBStickFirmware && base.IsSameType(other);
    }
  }

  public class RalabFirmware : FirmwareVersion
  {
    public override bool IsSameType(FirmwareVersion other)
    {
      return other is RalabFirmware;
    }
  }

  public class GalvitorFirmware : FirmwareVersion
  {
    public override bool IsSameType(FirmwareVersion other)
    {
      return other is GalvitorFirmware;
    }
  }
}
