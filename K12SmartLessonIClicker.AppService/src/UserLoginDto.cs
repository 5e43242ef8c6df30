/*
 * Login input: SerectPassword is sent to the cloud, and Password is stored and cached.
 */
namespace K12SmartLessonIClicker.AppService
{
    public class UserLoginDto
    {
        public string Name { get; set; }
        public string Account { get; set; }
        public string Password { get; set; }

        public string SerectPassword { get; set; }
    }
}
