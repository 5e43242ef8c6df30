/*
 * A stored user listed for offline sign-in, mapped from Tb_User by GetAllUser.
 */
using K12SmartLessonIClicker.Common;

namespace K12SmartLessonIClicker.AppService
{
    public class UserRequestDto
    {
        public int Id { get; set; }
        public string Account { get; set; }
        public string Password { get; set; }
    }
}
