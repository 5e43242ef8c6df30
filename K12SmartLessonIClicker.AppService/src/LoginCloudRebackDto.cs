/*
 * Carries the cloud login result back to the caller: status, user type and message.
 */
namespace K12SmartLessonIClicker.AppService
{
    public class LoginCloudRebackDto
    {
        public int Status { get; set; }
        public int UserType { get; set; }
        public string Messages { get; set; }
    }
}
