namespace K12SmartLessonIClicker.Forms.Manager.EventDatas
{
    /// <summary>
    /// frmmanager 事件数据
    /// </summary>
    public class FrmManagerEventDatas
    {
        /// <summary>
        /// 窗体类型
        /// </summary>
        public FrmTypes FrmType { get; set; }

        /// <summary>
        /// 窗体改变类型
        /// </summary>
        public FrmChangeTypes FrmChangeType { get; set; }

        /// <summary>
        /// 改变数据
        /// </summary>
        public object Data { get; set; }
    }
}
