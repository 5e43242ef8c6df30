/*
 * Lets a user edit the answers of an exercise's questions and save them through IQuestionService.
 * The caller first passes the package to LoadQuestion, which records the exercise id. When the
 * form loads, it fetches the exercise again, sizes itself to the primary screen and refills the
 * question group. Saving sends all answers with the shared flag, and closing the form publishes a
 * close message on MessageHub.
 */
using DSkin.Controls;
using Easy.MessageHub;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.AppService.QuestionWork;
using K12SmartLessonIClicker.Enums;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using K12SmartLessonIClicker.Forms.UserControls;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace K12SmartLessonIClicker.Forms.FrmPages
{
    public partial class FrmQuestionModifyAnswer : FrmBase
    {
        private long _exerciseId;
        private long[] _questionIds;
        private readonly IQuestionService _workService;

        public FrmQuestionModifyAnswer(IQuestionService workService)
        {
            InitializeComponent();
            _workService = workService;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            BaseGobackInfo = "返回";
            IsShowTitleLogo = true;
        }

        /// <summary>
        /// Returns false when the groups hold no questions in total, leaving the form untouched and
        /// _exerciseId unset; because the Load handler reads _exerciseId, this must succeed before
        /// the form is shown.
        /// </summary>
        public bool LoadQuestion(LibraryPackageDto data)
        {
            int questionCount = data.QuestionGroupList.Sum(o => o.QuestionList.Count());
            if (questionCount == 0)
            {
                return false;
            }
            CustomQuestionGroup.LoadQuestionGroup(data);
            BaseTitle = data.Title;
            if (data.IsScore == 1)
            {
                // With IsScore 1, the title also shows the total question count and
                // ObjectiveScore.
                BaseTitle = (data.Title +
                        string.Format(" (共{0}题，共{1}分)", data.QuestionGroupList.Sum(o => o.QuestionList.Count()),
                            data.ObjectiveScore));
            }
            _exerciseId = data.Id;
            return true;
        }

        private void FrmQuestionModifyAnswer_Load(object sender, EventArgs e)
        {
            Width = Screen.PrimaryScreen.WorkingArea.Width;
            Height = Screen.PrimaryScreen.WorkingArea.Height;
            // Centers the panel horizontally: with a 1920-pixel working area and the designer's
            // 987-pixel panel, X = (1920 - 987) / 2 = 466.
            dskpnlCenter.Location = new Point((Width - dskpnlCenter.Width) / 2, 20);
            dskpnlCenter.Height = Height - 160;
            var dto = _workService.GetExerciseInCludeQuestion(_exerciseId, _questionIds);

            // The designer disables this checkbox, so it only displays IsOpen, and that value is
            // sent back unchanged on save.
            if (dto.IsOpen == 1)
            {
                dskCheckShared.Visible = true;
                dskCheckShared.Checked = true;
            }
            else
            {
                dskCheckShared.Visible = false;
                dskCheckShared.Checked = false;
            }
            // Replaces what LoadQuestion put into the group with the exercise as returned by the
            // service.
            CustomQuestionGroup.LoadQuestionGroup(dto);
        }

        private void dskbtnSave_Click(object sender, EventArgs e)
        {
            var dtos = CustomQuestionGroup.GetQuestionAnswers();
            foreach (var dto in dtos)
            {
                // A single empty answer blocks the whole save, and nothing reaches the service.
                if (string.IsNullOrEmpty(dto.Answer))
                {
                    var frmDialogs = new FrmDialogs("修改答案", "存在未设置答案的题目，请先设置答案", MsgType.OK2Cancel2);
                    frmDialogs.TopMost = true;
                    frmDialogs.ShowDialog();
                    return;
                }
            }

            int shared = dskCheckShared.Checked ? 1 : 0;
            _workService.UpdateExerciseQuestionAnswer(dtos, _exerciseId, shared);
            var dialog2 = new FrmDialogs("修改将对下次出题有效", "不会影响之前的答题结果！", MsgType.OK2Cancel2)
                          {
                              TopMost = true
                          };
            dialog2.ShowDialog();
            // The form closes only when the dialog returns Cancel; any other result keeps it open
            // for more edits.
            if (dialog2.DialogResult == DialogResult.Cancel)
            {
                Close();
            }
        }

        private void FrmQuestionModifyAnswer_FormClosing(object sender, FormClosingEventArgs e)
        {
            MessageHub.Instance.Publish(new FrmManagerEventDatas
            {
                FrmChangeType = FrmChangeTypes.FrmClose,
                FrmType = FrmTypes.FrmQuestionModifyAnswer
            });
        }
    }
}
