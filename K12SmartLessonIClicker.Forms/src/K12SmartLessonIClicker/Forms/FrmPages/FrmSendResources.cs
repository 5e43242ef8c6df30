/*
 * Builds a full-screen page that hosts one CtrlResourceList and, when online, pages cloud exercise
 * data into the local store before refreshing that list. OnLoad sizes the form, then base.OnLoad
 * raises Load, whose handler creates and centres the list and starts the cloud fetch.
 * GetCloudResources makes four paging passes, deletes cloud-sourced records, and asks the list to
 * refresh only if some page returned exercises. The fields lastId and semesterId are shared and
 * changed across those passes. Closing publishes a MessageHub event naming this form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using K12SmartLessonIClicker.Common.Base.Common;
using K12SmartLessonIClicker.Forms.UserControls;
using K12SmartLessonIClicker.AppService.LessonResources;
using K12SmartLessonIClicker.AppService.LessonResources.Dto;
using System.Threading;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using Easy.MessageHub;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.Strings;
using K12SmartLessonIClicker.Forms.Manager;

namespace K12SmartLessonIClicker.Forms.FrmPages
{
    public partial class FrmSendResources : FrmBase
    {

        private readonly ILessonResourcesService _lessonResourcesService;
        private readonly IQuestionService _workService;
        private CtrlResourceList ctrlResourceList;


        private readonly IClassRecordService _classRecordService;
        /// <summary>
        /// The panel's SizeChanged is hooked before ctrlResourceList exists, so the handler must
        /// tolerate null.
        /// </summary>
        public FrmSendResources(ILessonResourcesService lessonResourcesService, IQuestionService workService,IClassRecordService classRecordService)
        {
            InitializeComponent();

            this._lessonResourcesService = lessonResourcesService;
            this._workService = workService;
            dskpnl_Control.SizeChanged += Dskpnl_Control_SizeChanged;
            this._classRecordService = classRecordService;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Width is set before base.OnLoad because the Load handler runs inside it and centres
            // the list using this.Width.
            this.Width = Screen.PrimaryScreen.WorkingArea.Width;
            this.Height = Screen.PrimaryScreen.WorkingArea.Height;
            base.OnLoad(e);
            BaseTitle = "下发答题";
            BaseGobackInfo = "返回";
            IsShowTitleLogo = true;
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        private void FrmDownLoadResources_Load(object sender, EventArgs e)
        {
           
            InitCtrlResource();
            
            //检查网络连接
            if (GetConnectedStateApiHelper.IsInternetConnected())
            {
                try
                {
                    // GetCloudResources is async void, so this call returns at its first await; it
                    // catches its own exceptions.
                    GetCloudResources();//首次拉取的数据（部分数据）
                    _workService.PostHistoryUnPostExercise();//上传本地未提交的数据
                }
                catch (Exception )
                {
                    
                }

            }






        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            MessageHub.Instance.Publish(new FrmManagerEventDatas()
            { FrmChangeType = FrmChangeTypes.FrmClose, FrmType = FrmTypes.FrmSendResources });
        }



        private void InitCtrlResource()
        {
         
            ctrlResourceList = new CtrlResourceList(_lessonResourcesService,_classRecordService, _workService, "下发答题");
            // Centres horizontally: with Width 1920 and a list 800 wide, X is (1920 - 800) / 2 =
            // 560.
            ctrlResourceList.Location = new Point((this.Width - ctrlResourceList.Width) / 2, 20);
            // Leaves 20 pixels below the list to match the 20-pixel top offset, e.g. 545 - 40 =
            // 505.
            ctrlResourceList.Height = dskpnl_Control.Height - 40;
            dskpnl_Control.Controls.Add(ctrlResourceList);
        }

        /// <summary>
        /// 初始化拉取资源列表
        /// </summary>
        private async void GetCloudResources()
        {
            try
            {
            // Becomes true once any page in any pass has exercises and stays true.
            bool need = false;
            CloudExercisesDto data= new CloudExercisesDto();
            // The first pass starts from lastId's initial 0; each call fetches 20 records after
            // lastId, and LastId of -1 ends the pass.
            while (lastId != -1)
            {
                
                data = await _lessonResourcesService.GetCloudExcriseBasicData(gradeId, semesterId, sourceId, libraryId, lastId, 20);
                lastId = data.LastId;
                if (!need) { need = (data.ExerciseList.Count > 0); }
                // Blocks the current thread for 100 ms between pages.
                Thread.Sleep(100);
            }

            // lastId must be reset here, since the previous pass left it at -1 and the loop would
            // otherwise not run.
            lastId = 0;
            while (lastId != -1)
            {
                data = await _lessonResourcesService.GetCloudExcriseBasicData(gradeId, semesterId, sourceId, 4, lastId,  20);
                lastId = data.LastId;
                if (!need) { need = (data.ExerciseList.Count > 0); }
                Thread.Sleep(100);
            }
            // Passes three and four repeat the first two with semesterId 2, which stays in the
            // field afterwards.
            semesterId = 2;
            lastId = 0;
            while (lastId != -1)
            {
                data = await _lessonResourcesService.GetCloudExcriseBasicData(gradeId, semesterId, sourceId, libraryId, lastId,  20);
                lastId = data.LastId;
                if (!need) { need = (data.ExerciseList.Count > 0); }
                Thread.Sleep(100);
            }

            lastId = 0;
            while (lastId != -1)
            {
                data = await _lessonResourcesService.GetCloudExcriseBasicData(gradeId, semesterId, sourceId, 4, lastId, 20);
                lastId = data.LastId;
                if (!need) { need = (data.ExerciseList.Count > 0); }
                Thread.Sleep(100);
            }
            //删除云端数据
            _lessonResourcesService.DeleteByCloudResource();

            // An exception earlier skips both the delete and this refresh.
            if (need) 
            {
                UpdataResources();
            }
            }
            catch (Exception)
            {

            }



        }

        /// <summary>
        /// Keeps the list's height at the panel's height minus 40 as the panel resizes.
        /// </summary>
        private void Dskpnl_Control_SizeChanged(object sender, EventArgs e)
        {
            if (ctrlResourceList!= null)
            {
                ctrlResourceList.Height = dskpnl_Control.Height - 40;
            }
           
        }

        private void UpdataResources()
        {
            // Calls IncreaseResources on every CtrlResourceList in the panel.
            foreach (var ctr in dskpnl_Control.Controls)
            {
                if (ctr is CtrlResourceList)
                {
                    ((CtrlResourceList)ctr).IncreaseResources();
                    
                }
            }
        }

        private int lastId = 0;
        /// <summary>
        /// Read once, when the form is constructed.
        /// </summary>
        private int gradeId =ClassLoginDataCache.GradeId;
        private int semesterId = 1;
        private int sourceId = 3;
        private int libraryId = 2;
      
    }
}
