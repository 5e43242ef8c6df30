/*
 * Hosts a resource list control and, when the machine is online, pages through cloud exercise
 * basic data for the cached grade across two semesters and two library ids, then refreshes that
 * list if anything came back. On load it subscribes to the message hub so that other forms can
 * request a refresh, and on closing it publishes a close notice and drops that subscription.
 * UpdataResources is the shared refresh path for both hub messages and the cloud download.
 */
using System;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.AppService.LessonResources.Dto;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using K12SmartLessonIClicker.Forms.UserControls;
using K12SmartLessonIClicker.Common.Base.Common;
using Easy.MessageHub;
using K12SmartLessonIClicker.Strings;
using System.Threading;

namespace K12SmartLessonIClicker.Forms.FrmPages
{
    public partial class FrmDownLoadResources : FrmBase
    {
        private readonly ILessonResourcesService _lessonResourcesService;
        private readonly IQuestionService _workService;
        private readonly IClassRecordService _classRecordService;
        private readonly MessageHub hub = MessageHub.Instance;
        /// <summary>
        /// Token returned by Subscribe during Load; FormClosing uses it to unsubscribe.
        /// </summary>
        private Guid EventToken;
        /// <summary>
        /// Read from the login cache when the form is constructed, not when the download runs.
        /// </summary>
        private int gradeId = ClassLoginDataCache.GradeId;//某个年级
        private int semesterId = 1;//某个学期
        private int sourceId = 3;//官方资源
        private int libraryId = 2;//人教版
        /// <summary>
        /// Paging cursor for GetCloudResources: it starts at the int default 0, takes each
        /// response's LastId, and -1 ends a paging loop.
        /// </summary>
        private int lastId;

        public FrmDownLoadResources(ILessonResourcesService lessonResourcesService, IQuestionService workService,
            IClassRecordService classRecordService)
        {
            InitializeComponent();
            _lessonResourcesService = lessonResourcesService;
            _workService = workService;
            _classRecordService = classRecordService;
        }

        /// <summary>
        /// Width and Height are set before base.OnLoad raises Load, so InitCtrlResource sizes and
        /// centres the list against the screen working area.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            Width = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
            Height = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
            base.OnLoad(e);
            BaseTitle = "新建习题";
            BaseGobackInfo = "返回";
            IsShowTitleLogo = true;
        }

        private void FrmDownLoadResources_Load(object sender, EventArgs e)
        {
            // Subscribing first lets refresh requests reach this form while the rest of loading
            // runs.
            EventToken = hub.Subscribe<FrmManagerEventDatas>(FrmUpdataResourceHandler);
            InitCtrlResource();
            // Offline, only the local list is shown; online, errors from the cloud fetch or from
            // posting unposted exercises are swallowed so the form still opens.
            if (GetConnectedStateApiHelper.IsInternetConnected())
                try
                {
                    GetCloudResources();
                    _workService.PostHistoryUnPostExercise();
                }
                catch (Exception)
                {
                }
        }

        /// <summary>
        /// 更新自有资源处理
        /// </summary>
        /// <param name="obj"></param>
        private void FrmUpdataResourceHandler(FrmManagerEventDatas obj)
        {
            // Only refresh messages aimed at this form type trigger an update; close messages and
            // other forms' messages are ignored.
            if (obj.FrmType == FrmTypes.FrmDownLoadResources && obj.FrmChangeType == FrmChangeTypes.FrmUpdata)
                UpdataResources();
        }

        /// <summary>
        /// 关闭处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmDownLoadResources_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Tells listeners this form is closing before the subscription is removed.
            hub.Publish(new FrmManagerEventDatas { FrmType = FrmTypes.FrmDownLoadResources, FrmChangeType = FrmChangeTypes.FrmClose });
            if (hub.IsSubscribed(EventToken)) hub.Unsubscribe(EventToken);
        }


        private void InitCtrlResource()
        {
            var resourceList = new CtrlResourceList(_lessonResourcesService, _classRecordService,_workService,"新建练习");
            // Centres the list horizontally; for example, a form width of 1920 and a list width of
            // 900 give x = 510. Its height is the form height minus 160.
            resourceList.Location = new System.Drawing.Point((Width - resourceList.Width) / 2, 12);
            resourceList.Height = Height - 120 - 40;
            dskpnl_Control.Controls.Add(resourceList);
        }

        private async void GetCloudResources()
        {
            try
            {
            bool need = false;
             //获取人教版
            var list = new CloudExercisesDto();
            // The first loop relies on lastId still being 0; each later loop resets it to 0 before
            // paging.
            while (lastId != -1)
            {
                list = await _lessonResourcesService.GetCloudExcriseBasicData(gradeId, semesterId, sourceId,
                 libraryId, lastId);
                lastId = list.LastId;
                // need turns true once any page holds exercises and then stays true.
                need = list.ExerciseList.Count > 0 ? true : need;
                // Pauses 100 ms between page requests.
                Thread.Sleep(100);
            }
            //获取华师大版
            lastId = 0;
            while (lastId != -1)
            {
                list = await _lessonResourcesService.GetCloudExcriseBasicData(gradeId, semesterId, sourceId, 4, lastId);
                lastId = list.LastId;
                need = list.ExerciseList.Count > 0 ? true : need;
                Thread.Sleep(100);
            }

            //下一个学期
            semesterId = 2;
            //获取人教版
            lastId = 0;
            while (lastId != -1)
            {
                list = await _lessonResourcesService.GetCloudExcriseBasicData(gradeId, semesterId, sourceId,
                 libraryId, lastId);
                lastId = list.LastId;
                // This parses as (need || count > 0) ? true : false, the same effect as the
                // earlier loops.
                need = need || list.ExerciseList.Count > 0 ? true : false;
                Thread.Sleep(100);
            }
            //获取华师大版
            lastId = 0;
            while (lastId != -1)
            {
                list = await _lessonResourcesService.GetCloudExcriseBasicData(gradeId, semesterId, sourceId, 4, lastId);
                lastId = list.LastId;
                need = need || list.ExerciseList.Count > 0 ? true : false;
                Thread.Sleep(100);
            }
            //删除原来的云端的资源
            _lessonResourcesService.DeleteByCloudResource();

            // The list is refreshed only if at least one page in any of the four paging runs
            // returned exercises.
            if (need)
                UpdataResources();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 更新课程资源
        /// </summary>
        private void UpdataResources()
        {
            // Every CtrlResourceList in the panel is told to reload; other controls are skipped.
            foreach (var ct in dskpnl_Control.Controls)
            {
                if (ct is CtrlResourceList) ((CtrlResourceList)ct).IncreaseResources();
            }
        }
    }
}
