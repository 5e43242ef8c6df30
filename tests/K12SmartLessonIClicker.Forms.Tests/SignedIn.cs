using System.Linq;
using System.Threading.Tasks;
using K12SmartLessonIClicker.AppService;

namespace K12SmartLessonIClicker.Forms.Tests
{
    /// <summary>
    /// Signs in through the program's services as the login, school and home screens do: region,
    /// teacher01, the school's token, then the teacher's classes with 一班数学 as the current class.
    /// </summary>
    internal static class SignedIn
    {
        public static async Task Teacher()
        {
            var areas = Program.container.GetInstance<IAreaService>();
            areas.GetAreaWebData();
            areas.UpdataLocalityByName("示范区");
            await Program.container.GetInstance<ILoginAppService>().RequestCloudLogin(new UserLoginDto { Account = "teacher01", Password = "secret", SerectPassword = "c2VjcmV0" }, true);
            var schools = Program.container.GetInstance<ISchoolService>();
            await schools.GetCloudSchoolData();
            schools.SelectSchoolByName("示范中学");
            await schools.IdentityLogin();
            var classHome = Program.container.GetInstance<IClassHomeService>();
            await classHome.RequestCloudTeacherInformation();
            classHome.UpdateSelectTime(classHome.GetClassListByFkId().First(p => p.ClassName == "一班" && p.CourseName == "数学"));
        }
    }
}
