using System.IO;
using QuaveDex.Business;
using QuaveDex.Services;
using QuaveDex.Utilities;
using Xunit;

namespace QuaveDex.Tests
{
    public class UpdateTests
    {
        [Theory]
        [InlineData("模板一.docx", 8)]
        [InlineData("模板二.docx", 4)]
        public void ADownloadedTemplateArrivesWholeAndParses(string name, int questions)
        {
            using (StandIn standIn = new StandIn())
            {
                // The second template's address is built by swapping the file name in the first
                // template's URL, so both files come from the same server folder.
                string url = AppConfig.WordTemplateOneUrl.Replace("模板一.docx", name);
                string saved = Path.Combine(standIn.Folder, name);
                HttpUtils.OnlyDownFile(url, saved);

                Papers.Result result = Papers.Parse(saved);
                Assert.Empty(result.Errors);
                // Getting the expected count (8 or 4 questions) with no errors shows that the
                // downloaded file is complete.
                Assert.Equal(questions, result.Finished.Paper.QuestionsCount);
            }
        }

        [Theory]
        [InlineData("1.0.0.1", true)]
        [InlineData("1.0.0.0", false)]
        public void TheUpdateCheckReportsOnlyANewerServerVersion(string serverVersion, bool expected)
        {
            using (new StandIn(data => data["Version"] = serverVersion))
            {
                // The value starts as null, so if the event never fires, the Equal check fails.
                bool? hasNewVersion = null;
                ServerProject project = null;
                CheckUpdateThread check = new CheckUpdateThread();
                check.OnCheckUpdateFinshed += (found, p) => { hasNewVersion = found; project = p; };
                // The assertions follow directly after CheckUpdate, so it is expected to raise the
                // event before it returns.
                check.CheckUpdate();

                Assert.Equal(expected, hasNewVersion);
                // UpdateUrl must end with the update.txt path whether or not a newer version was
                // found.
                Assert.EndsWith("/Upload/Update/update.txt", project.UpdateUrl);
            }
        }

        [Fact]
        public void AVersionReplyThatIsNotJsonReportsNoUpdate()
        {
            using (StandIn standIn = new StandIn())
            {
                // The version address then answers with the stand-in's HTML page.
                Properties.Settings.Default["ServerUrl"] = standIn.Server.Url + "/faq?";
                bool? hasNewVersion = null;
                CheckUpdateThread check = new CheckUpdateThread();
                check.OnCheckUpdateFinshed += (found, p) => hasNewVersion = found;
                check.CheckUpdate();

                // Comparing with false needs the event to have fired with false; if it never
                // fired, the value would still be null and the check would fail.
                Assert.Equal(false, hasNewVersion);
            }
        }
    }
}
