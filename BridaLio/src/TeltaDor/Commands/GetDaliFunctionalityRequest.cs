namespace BridaLio.TeltaDor.Commands
{
    /// <summary>
    /// Get miscellaneous infomation about connected DALI-2 EVGs
    /// </summary>
    [Command(CommandTypes.Request, 9, 0, typeof(GetDaliFunctionalityResponse), "GetDALIFunctionalities")]
    public class GetDaliFunctionalityRequest : Command
    {
    }
}
