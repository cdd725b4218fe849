using VisualDocs.Info;
using Xunit;

namespace VisualDocs.Tests
{
  public class UpdatesCheckerTests
  {
    [Fact]
    public void unreachablePortalAnswersNoConnection()
    {
      CheckerResponse response = UpdatesChecker.checkForUpdates();
      Assert.Equal(CheckerResponse.CheckerResponseType.NoConnection, response.m_type);
    }
  }
}
