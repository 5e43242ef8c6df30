using System;
using K12SmartLessonIClicker.Forms;
using K12SmartLessonIClicker.Forms.FrmPages;
using K12SmartLessonIClicker.Forms.Manager;
using SimpleInjector;
using Xunit;

namespace K12SmartLessonIClicker.Forms.Tests
{
    [Collection("program")]
    public class StartTests
    {
        [Fact]
        public void TheContainerResolvesEveryScreenAndTheServicesTheyTake()
        {
            // Every registered screen and service, then the screens the code resolves unregistered.
            Program.container.Verify(VerificationOption.VerifyOnly);
            foreach (var screen in new[] { typeof(FrmLogin), typeof(FrmSchool), typeof(FrmMenu), typeof(FrmUpdate), typeof(FrmPersonCenter), typeof(K12Logger), typeof(ManagerFrmPages) })
            {
                Assert.IsType(screen, Program.container.GetInstance(screen));
            }
        }
    }
}
