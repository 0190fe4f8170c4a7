/*
 * Holds scan counters and a progress percentage as independently settable properties, with no
 * logic to keep them consistent.
 */
namespace PasswordExposureTest.Core
{
  public class ScanProgressEventArgument
  {
    public long UsersCount { get; set; }
    public long TotalVulnerablePasswords { get; set; }
    public long TotalVulnerablePasswordsChecked { get; set; }
    public long TotalUsersWithVulnerablePasswordFound { get; set; }
    public long TotalUsersWithSamePasswordFound { get; set; }
    public int ProgressPercentage { get; set; }
    public long VulnerabilitiesCount { get; set; }
  }
}
