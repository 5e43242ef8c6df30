using K12SmartLessonIClicker.Enums;

namespace K12SmartLessonIClicker.Forms
{
    /// <summary>
    /// 等待提示框：FrmDialogs in its MsgLoad form, closed by the caller when the work is done.
    /// </summary>
    public class FrmLoading : FrmDialogs
    {
        public FrmLoading(string title)
            : base(title, "", MsgType.MsgLoad)
        {
        }
    }
}
