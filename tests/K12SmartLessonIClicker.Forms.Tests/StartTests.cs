using System;
using System.Linq;
using System.Windows.Forms;
using K12SmartLessonIClicker.Forms;
using K12SmartLessonIClicker.Forms.FrmPages;
using K12SmartLessonIClicker.Forms.Manager;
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
            // The screen router is left out: the program made its one instance at start, and another
            // would answer every screen request as well.
            foreach (var registration in Program.container.GetCurrentRegistrations().Where(r => r.ServiceType != typeof(ManagerFrmPages)))
            {
                (registration.GetInstance() as Form)?.Dispose();
            }
            foreach (var screen in new[] { typeof(FrmLogin), typeof(FrmSchool), typeof(FrmMenu), typeof(FrmUpdate), typeof(FrmPersonCenter), typeof(K12Logger) })
            {
                var instance = Program.container.GetInstance(screen);
                Assert.IsType(screen, instance);
                (instance as Form)?.Dispose();
            }
        }
    }
}
