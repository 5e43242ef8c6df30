/*
 * Keeps one live instance of each main window and switches between them in response to
 * FrmManagerEventDatas messages published on the shared MessageHub. Each message names a window
 * type and whether it is opening or closing. On open, the handler resolves the window from
 * Program.container if no undisposed instance is held, shows it, and usually hides or closes the
 * window it replaces. On close, it drops the stored reference and makes the window it had replaced
 * visible again. Because the handler reads and writes these fields and touches forms, every
 * message must be published on the UI thread, as WinForms requires.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Easy.MessageHub;
using K12SmartLessonIClicker.Forms.FrmPages;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;

namespace K12SmartLessonIClicker.Forms.Manager
{
    public class ManagerFrmPages
    {
        /// <summary>
        /// One field per window type: null or disposed means the next open message resolves a new
        /// instance, and anything else is reused.
        /// </summary>
        FrmLogin _frmLogin = null;
        FrmHome _frmHome = null;
        FrmDownLoadResources _frmDownLoadResources = null;
        FrmChooseClass _frmChooseClass = null;
        FrmDistriQuestionStemList _frmDistriQuestionStemList = null;
        FrmQuestionCustom _frmQuestionCustom = null;
        FrmStudentListAnswer _frmStudentListAnswer = null;
        FrmClassRecord _frmClassRecord = null;
        FrmQuestionsAnalyze _frmQuestionsAnalyze = null;
        FrmQuestionsAnalyzeDetails _frmQuestionsAnalyzeDetails = null;
        FrmSendResources _frmSendResources = null;
        FrmAnswerList _frmAnswerList = null;
        FrmQuestionModifyAnswer _frmQuestionModifyAnswer = null;
        FrmUpdate frmUpdate = null;
        FrmMenu _frmMenu = null;

        /// <summary>
        /// The process-wide hub instance, so any code that publishes FrmManagerEventDatas on it
        /// drives this manager.
        /// </summary>
        MessageHub hub = MessageHub.Instance;

        /// <summary>
        /// Subscribing here means messages reach FrmActiveHandler only once an instance of this
        /// manager has been constructed.
        /// </summary>
        public ManagerFrmPages()
        {
            hub.Subscribe<FrmManagerEventDatas>(FrmActiveHandler);
        }

        /// <summary>
        /// Dispatches on obj.FrmType and then on obj.FrmChangeType. Close branches only clear the
        /// stored reference and never close that window, except where CloseClassHomePage is used.
        /// Several cases use a plain else, so any change type other than FrmOpen is treated as a
        /// close there.
        /// </summary>
        private void FrmActiveHandler(FrmManagerEventDatas obj)
        {
            switch (obj.FrmType)
            {
                // The login window is not tracked in a field: an open request looks for an already
                // open form named "FrmLogin" and shows it again. If none is found, nothing is
                // created.
                case FrmTypes.FrmLogin:
                    if (obj.FrmChangeType == FrmChangeTypes.FrmOpen)
                    {
                        foreach (DSkin.Forms.DSkinForm form in Application.OpenForms)
                        {
                            if (form.Name == "FrmLogin")
                            {
                                form.Show();
                                return;
                            }
                        }
                    }
                    break;
                case FrmTypes.FrmHome:
                    if (obj.FrmChangeType == FrmChangeTypes.FrmOpen)
                    {
                        // Open creates and shows the home page only when none is held, so repeated
                        // open messages do not stack copies.
                        if (_frmHome == null || _frmHome.IsDisposed)
                        {
                            _frmHome = Program.container.GetInstance<FrmHome>();
                            _frmHome.Show();
                            _frmHome.StartPosition = FormStartPosition.WindowsDefaultBounds;
                        }
                    }
                    else if (obj.FrmChangeType == FrmChangeTypes.FrmClose)
                    {
                        // Unlike CloseClassHomePage, this branch does not call Close; it only
                        // forgets the instance.
                        if (_frmHome != null && !_frmHome.IsDisposed)
                        {
                            _frmHome = null;///主页的话 没有适配隐藏
                        }
                    }
                    break;
                case FrmTypes.FrmDownLoadResources:
                    if (obj.FrmChangeType == FrmChangeTypes.FrmOpen)
                    {
                        // The download window replaces the home page: home is closed and disposed
                        // only when a new download window is created, not when one is reused.
                        if (_frmDownLoadResources == null || _frmDownLoadResources.IsDisposed)
                        {
                            _frmDownLoadResources = Program.container.GetInstance<FrmDownLoadResources>();
                            _frmDownLoadResources.Show();
                            _frmDownLoadResources.StartPosition = FormStartPosition.WindowsDefaultBounds;
                            CloseClassHomePage();
                            
                        }
                    }
                    else if (obj.FrmChangeType == FrmChangeTypes.FrmClose)
                    {
                        // Home is rebuilt only if the download window was still tracked, so a
                        // second close message does not open another home page.
                        if (_frmDownLoadResources != null && !_frmDownLoadResources.IsDisposed)
                        {
                            _frmDownLoadResources = null;
                            OpenClassHomePage();
                        }
                    }
                    break;
                case FrmTypes.FrmChooseClass:
                    if (obj.FrmChangeType == FrmChangeTypes.FrmOpen)
                    {
                        // Unlike the download case, home is closed on every open message and
                        // reopened on every close message, even when the class chooser was already
                        // tracked or already released.
                        if (_frmChooseClass == null || _frmChooseClass.IsDisposed)
                        {
                            _frmChooseClass = Program.container.GetInstance<FrmChooseClass>();
                            _frmChooseClass.Show();
                            _frmChooseClass.StartPosition = FormStartPosition.WindowsDefaultBounds;
                        }
                        CloseClassHomePage();
                    }
                    else if (obj.FrmChangeType == FrmChangeTypes.FrmClose)
                    {
                        if (_frmChooseClass != null && !_frmChooseClass.IsDisposed)
                        {
                            _frmChooseClass = null;
                        }
                        OpenClassHomePage();
                    }
                    break;
                case FrmTypes.FrmDistriQuestionStemList:
                    if (obj.FrmChangeType == FrmChangeTypes.FrmOpen)
                    {
                        if (_frmDistriQuestionStemList == null || _frmDistriQuestionStemList.IsDisposed)
                        {
                            // The instance is created once but refilled with obj.Data on every
                            // open; a null or wrongly typed payload reaches SetQuestionStem as
                            // null.
                            _frmDistriQuestionStemList = Program.container.GetInstance<FrmDistriQuestionStemList>();
                            _frmDistriQuestionStemList.StartPosition = FormStartPosition.WindowsDefaultBounds;
                        }
                        // The window is shown only when SetQuestionStem accepts the data. It then
                        // takes the place of the send-resources window, which must already have
                        // been opened because it is used here without a null check.
                        if (_frmDistriQuestionStemList.SetQuestionStem(obj.Data as AppService.LessonResources.Dto.ExerciserResourceDto))
                        {
                            _frmDistriQuestionStemList.Show();
                            _frmDistriQuestionStemList.Activate();
                            _frmSendResources.Visible = false;
                        }
                        else
                        {
                            // On rejection a modal, topmost warning blocks until dismissed. The
                            // created but unshown instance stays in the field and is reused by the
                            // next open.
                            Form warningform = new FrmDialogs("暂无可以下发的客观题", "", K12SmartLessonIClicker.Enums.MsgType.Warning);
                            warningform.TopMost = true;
                            warningform.ShowDialog();
                        }
                    }
                    else
                    {
                        if (_frmDistriQuestionStemList != null && !_frmDistriQuestionStemList.IsDisposed)
                        {
                            _frmDistriQuestionStemList = null;
                        }
                        // Closing the stem list makes the send-resources window visible again,
                        // again assuming it is held.
                        _frmSendResources.Visible = true;
                    }
                    break;
                case FrmTypes.FrmStudentListAnswer:
                    if (obj.FrmChangeType == FrmChangeTypes.FrmOpen)
                    {
                        if (_frmStudentListAnswer == null || _frmStudentListAnswer.IsDisposed)
                        {
                            // LoadStudents with an empty list runs only when the window is first
                            // created; a reused instance keeps its current student list.
                            _frmStudentListAnswer = Program.container.GetInstance<FrmStudentListAnswer>();
                            _frmStudentListAnswer.Show();
                            _frmStudentListAnswer.StartPosition = FormStartPosition.WindowsDefaultBounds;
                            _frmStudentListAnswer.LoadStudents(new List<int>());
                        }
                        _frmStudentListAnswer.Activate();
                        // The answer view takes the place of the stem list, which must already be
                        // held; closing it shows the stem list again.
                        _frmDistriQuestionStemList.Visible = false;
                    }
                    else
                    {
                        if (_frmStudentListAnswer != null && !_frmStudentListAnswer.IsDisposed)
                        {
                            _frmStudentListAnswer = null;
                        }
                        _frmDistriQuestionStemList.Visible = true;
                    }
                    break;
                case FrmTypes.FrmSendResources:
                    if (obj.FrmChangeType == FrmChangeTypes.FrmOpen)
                    {
                        if (_frmSendResources == null || _frmSendResources.IsDisposed)
                        {
                            _frmSendResources = Program.container.GetInstance<FrmSendResources>();
                            _frmSendResources.Show();
                            _frmSendResources.StartPosition = FormStartPosition.WindowsDefaultBounds;
                        }
                        // The class chooser is only hidden, not closed, so its instance stays
                        // alive behind the send-resources window.
                        if (_frmChooseClass != null) _frmChooseClass.Visible = false;
                    }
                    else if (obj.FrmChangeType == FrmChangeTypes.FrmClose)
                    {
                        if (_frmSendResources != null && !_frmSendResources.IsDisposed)
                        {
                            _frmSendResources = null;
                        }
                        // Closing send-resources brings back the home page instead of the hidden
                        // class chooser.
                        OpenClassHomePage();
                    }
                    break;
                case FrmTypes.FrmAnswerList:
                    if (obj.FrmChangeType == FrmChangeTypes.FrmOpen)
                    {
                        // The payload may be either a single question-stem DTO or a library
                        // package; the `as` casts leave at most one non-null. A payload of neither
                        // type ends the handler without any change.
                        var questionStem = obj.Data as AppService.LessonResources.Dto.ExerciserResourceDto;
                        var package = obj.Data as AppService.LibraryPackageDto;
                        if (questionStem == null && package == null) return;
                        if (_frmAnswerList == null || _frmAnswerList.IsDisposed)
                        {
                            _frmAnswerList = Program.container.GetInstance<FrmAnswerList>();
                            bool blnResult = true;
                            // The SetQuestionList overload is chosen by which cast succeeded. For
                            // example, a LibraryPackageDto gives questionStem == null, so the
                            // package overload fills the list.
                            if (questionStem == null)
                            {
                                blnResult = _frmAnswerList.SetQuestionList(package);
                            }
                            else if (package == null)
                            {
                                blnResult = _frmAnswerList.SetQuestionList(questionStem);
                            }
                            // A rejected payload shows a warning and clears the field, so the
                            // unshown instance is not reused and the next open tries again with
                            // fresh data.
                            if (!blnResult)
                            {
                                Form warningform = new FrmDialogs("无客观题答案", "", K12SmartLessonIClicker.Enums.MsgType.Warning);
                                warningform.TopMost = true;
                                warningform.ShowDialog();
                                _frmAnswerList = null;
                                return;
                            }
                            _frmAnswerList.Show();
                            _frmAnswerList.StartPosition = FormStartPosition.WindowsDefaultBounds;
                        }
                        // An already tracked answer list is only brought forward; the new payload
                        // is ignored in that case.
                        _frmAnswerList.Activate();
                        // Either possible parent, send-resources or question analysis, is hidden
                        // when held, and both are made visible again on close.
                        if (_frmSendResources != null) _frmSendResources.Visible = false;
                        if (_frmQuestionsAnalyze != null) _frmQuestionsAnalyze.Visible = false;
                    }
                    else if (obj.FrmChangeType == FrmChangeTypes.FrmClose)
                    {
                        if (_frmAnswerList != null && !_frmAnswerList.IsDisposed)
                        {
                            _frmAnswerList = null;
                        }
                        if (_frmSendResources != null) _frmSendResources.Visible = true;
                        if (_frmQuestionsAnalyze != null) _frmQuestionsAnalyze.Visible = true;
                    }
                    break;
                case FrmTypes.FrmQuestionCustom:
                    if (obj.FrmChangeType == FrmChangeTypes.FrmOpen)
                    {
                        if (_frmQuestionCustom == null || _frmQuestionCustom.IsDisposed)
                        {
                            _frmQuestionCustom = Program.container.GetInstance<FrmQuestionCustom>();
                            _frmQuestionCustom.Show();
                            _frmQuestionCustom.StartPosition = FormStartPosition.WindowsDefaultBounds;
                            // Hiding the download window happens only when a new custom-question
                            // window is created, and showing it again only when a tracked one is
                            // closed. Both assume the download window is held.
                            _frmDownLoadResources.Visible = false;
                        }
                    }
                    else if (obj.FrmChangeType == FrmChangeTypes.FrmClose)
                    {
                        if (_frmQuestionCustom != null && !_frmQuestionCustom.IsDisposed)
                        {
                            _frmQuestionCustom = null;
                            _frmDownLoadResources.Visible = true;
                        }
                    }
                    break;
                case FrmTypes.FrmClassRecord:
                    if (obj.FrmChangeType == FrmChangeTypes.FrmOpen)
                    {
                        if (_frmClassRecord == null || _frmClassRecord.IsDisposed)
                        {
                            _frmClassRecord = Program.container.GetInstance<FrmClassRecord>();
                            _frmClassRecord.Show();
                            _frmClassRecord.StartPosition = FormStartPosition.WindowsDefaultBounds;
                            // Class records replace the home page in the same way as the download
                            // window: home closes on creation and returns on close.
                            CloseClassHomePage();
                        }
                    }
                    else if (obj.FrmChangeType == FrmChangeTypes.FrmClose)
                    {
                        if (_frmClassRecord != null && !_frmClassRecord.IsDisposed)
                        {
                            _frmClassRecord = null;
                            OpenClassHomePage();
                        }
                    }
                    break;
                case FrmTypes.FrmQuestionsAnalyze:
                    if (obj.FrmChangeType == FrmChangeTypes.FrmOpen)
                    {
                        if (_frmQuestionsAnalyze == null || _frmQuestionsAnalyze.IsDisposed)
                        {
                            _frmQuestionsAnalyze = Program.container.GetInstance<FrmQuestionsAnalyze>();
                            // The analysis data from obj.Data is loaded only on first creation;
                            // later open messages just activate the existing window with its old
                            // data.
                            _frmQuestionsAnalyze.LoadExerciseAnalyView(obj.Data as AppService.QuestionWork.Dto.ExerciseAnalyView);
                            _frmQuestionsAnalyze.Show();
                            _frmQuestionsAnalyze.StartPosition = FormStartPosition.WindowsDefaultBounds;
                            // Every held window that could have launched the analysis is hidden.
                            // On close, the class record and stem list are shown again.
                            if (_frmClassRecord != null) _frmClassRecord.Visible = false;
                            if (_frmDistriQuestionStemList != null) _frmDistriQuestionStemList.Visible = false;
                            if (_frmStudentListAnswer != null) _frmStudentListAnswer.Visible = false;
                        }
                        _frmQuestionsAnalyze.Activate();
                    }
                    else
                    {
                        if (_frmQuestionsAnalyze != null && !_frmQuestionsAnalyze.IsDisposed)
                        {
                            _frmQuestionsAnalyze = null;
                            if (_frmClassRecord != null) _frmClassRecord.Visible = true;
                            if (_frmDistriQuestionStemList != null) _frmDistriQuestionStemList.Visible = true;
                        }
                    }
                    break;
                case FrmTypes.FrmQuestionModifyAnswer:
                    if (obj.FrmChangeType == FrmChangeTypes.FrmOpen)
                    {
                        if (_frmQuestionModifyAnswer == null || _frmQuestionModifyAnswer.IsDisposed)
                        {
                            _frmQuestionModifyAnswer = Program.container.GetInstance<FrmQuestionModifyAnswer>();
                        }
                        // LoadQuestion runs on every open, on a new or reused instance, and its
                        // result decides between showing the editor and showing a warning.
                        if (_frmQuestionModifyAnswer.LoadQuestion(obj.Data as AppService.LibraryPackageDto))
                        {
                            _frmQuestionModifyAnswer.Show();
                            _frmQuestionModifyAnswer.StartPosition = FormStartPosition.WindowsDefaultBounds;
                            // The editor stands in for the download window, which must already be
                            // held here and is shown again on close.
                            _frmDownLoadResources.Visible = false;
                        }
                        else {
                            Form warningform = new FrmDialogs("暂无可以修改的客观题", "", K12SmartLessonIClicker.Enums.MsgType.Warning);
                            warningform.TopMost = true;
                            warningform.ShowDialog();
                        }
                    }
                    else
                    {
                        if (_frmQuestionModifyAnswer != null && !_frmQuestionModifyAnswer.IsDisposed)
                        {
                            _frmQuestionModifyAnswer = null;
                            _frmDownLoadResources.Visible = true;
                        }
                    }
                    break;
                case FrmTypes.FrmQuestionsAnalyzeDetails:
                    if (obj.FrmChangeType == FrmChangeTypes.FrmOpen)
                    {
                        if (_frmQuestionsAnalyzeDetails == null || _frmQuestionsAnalyzeDetails.IsDisposed)
                        {
                            _frmQuestionsAnalyzeDetails = Program.container.GetInstance<FrmQuestionsAnalyzeDetails>();
                            // The details view is filled once at creation and hides the analysis
                            // window, which must already be open. Closing a tracked details window
                            // shows the analysis window again.
                            _frmQuestionsAnalyzeDetails.LoadExerciseAnalyDetailsView(obj.Data as AppService.QuestionWork.Dto.ExerciseView);
                            _frmQuestionsAnalyzeDetails.Show();
                            _frmQuestionsAnalyzeDetails.StartPosition = FormStartPosition.WindowsDefaultBounds;
                            _frmQuestionsAnalyze.Visible = false;
                        }
                    }
                    else
                    {
                        if (_frmQuestionsAnalyzeDetails != null && !_frmQuestionsAnalyzeDetails.IsDisposed)
                        {
                            _frmQuestionsAnalyzeDetails = null;
                            _frmQuestionsAnalyze.Visible = true;
                        }
                    }
                    break;
                case FrmTypes.FrmUpdate:
                    if (obj.FrmChangeType == FrmChangeTypes.FrmOpen)
                    {
                        // The update window follows the plain pattern: create and show once,
                        // forget on close, with no other window affected.
                        if (frmUpdate == null || frmUpdate.IsDisposed)
                        {
                            frmUpdate = Program.container.GetInstance<FrmUpdate>();
                            frmUpdate.Show();
                            frmUpdate.StartPosition = FormStartPosition.WindowsDefaultBounds;
                        }
                    }
                    else
                    {
                        if (frmUpdate != null && !frmUpdate.IsDisposed)
                        {
                            frmUpdate = null;
                        }
                    }
                    break;
                case FrmTypes.FrmMenu:
                    if (obj.FrmChangeType == FrmChangeTypes.FrmOpen)
                    {
                        if (_frmMenu == null || _frmMenu.IsDisposed)
                        {
                            _frmMenu = Program.container.GetInstance<FrmMenu>();
                            _frmMenu.Show();
                            _frmMenu.StartPosition = FormStartPosition.WindowsDefaultBounds;
                            // Anchors the menu 35 pixels from the top and 35 pixels from the right
                            // edge of the primary working area. For example, with a width of 1920
                            // and a 300-pixel menu, x = 1920 - 35 - 300 = 1585.
                            _frmMenu.Location = new System.Drawing.Point(Screen.PrimaryScreen.WorkingArea.Width - 35 - _frmMenu.Width, 35);
                        }
                        // Setting Visible on every open brings back a menu that was hidden while
                        // still tracked, then gives it focus.
                        _frmMenu.Visible = true;
                        _frmMenu.Activate();
                    }
                    else
                    {
                        if (_frmMenu != null && !_frmMenu.IsDisposed)
                        {
                            _frmMenu = null;
                        }
                    }
                    break;
                // Messages for this type and any unlisted type change nothing.
                case FrmTypes.FrmTipMsgForm:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Rebuilds the home page when none is live; an existing home instance is left as it is.
        /// </summary>
        private void OpenClassHomePage()
        {
            if (_frmHome == null || _frmHome.IsDisposed)
            {
                _frmHome = Program.container.GetInstance<FrmHome>();
                _frmHome.Show();
                _frmHome.StartPosition = FormStartPosition.WindowsDefaultBounds;
            }
        }

        /// <summary>
        /// Unlike the FrmHome close message, this really closes the home page and then clears the
        /// field, so OpenClassHomePage will create a new one.
        /// </summary>
        private void CloseClassHomePage()
        {
            if (_frmHome != null && !_frmHome.IsDisposed)
            {
                _frmHome.Close();
                _frmHome = null;
            }
        }
    }
}
