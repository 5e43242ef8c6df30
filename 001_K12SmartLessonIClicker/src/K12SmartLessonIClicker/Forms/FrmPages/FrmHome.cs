namespace K12SmartLessonIClicker.Forms.FrmPages
{
    /// <summary>课堂首页 (placeholder: only what ManagerFrmPages compiles against; the class-home job writes it).</summary>
    public class FrmHome : FrmBase
    {
    }
}
