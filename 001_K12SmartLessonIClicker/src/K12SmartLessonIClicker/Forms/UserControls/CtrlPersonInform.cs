using DSkin.Controls;

namespace K12SmartLessonIClicker.Forms.UserControls
{
    /// <summary>个人中心基本信息 (placeholder: only what FrmPersonCenter compiles against; the personal-centre job writes it).</summary>
    public class CtrlPersonInform : DSkinUserControl
    {
    }
}
