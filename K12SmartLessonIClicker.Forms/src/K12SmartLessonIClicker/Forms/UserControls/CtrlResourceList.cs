using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DSkin.Controls;
using Easy.MessageHub;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.AppService.LessonResources.Dto;
using K12SmartLessonIClicker.Common;
using K12SmartLessonIClicker.Forms.ExtendMethod;
using K12SmartLessonIClicker.Forms.Manager.EventDatas;
using K12SmartLessonIClicker.Forms.UControl;
using K12SmartLessonIClicker.Strings.Base.DataCloud;

namespace K12SmartLessonIClicker.Forms.UserControls
{
    /// <summary>
    /// 习题资源列表：分页列出本地习题。"新建练习"列表可新建习题、修改答案、删除；"下发答题"列表点击下发，按钮公布答案。
    /// </summary>
    public class CtrlResourceList : DSkinUserControl
    {
        private readonly ILessonResourcesService _lessonResourcesService;
        private readonly IQuestionService _questionService;
        private readonly string _title;
        private int _pageIndex = 1;
        private int _pageSize = 10;
        private DSkinButton dskbtnNewExercise;
        private CtrlFlowLayout FlowResource;

        public CtrlResourceList(ILessonResourcesService lessonResourcesService, IClassRecordService classRecordService, IQuestionService questionService, string title)
        {
            InitializeComponent();
            _lessonResourcesService = lessonResourcesService;
            _questionService = questionService;
            _title = title;
            // 只有新建练习列表有新建入口
            dskbtnNewExercise.Visible = _title == "新建练习";
        }

        private void CtrlResourceList_Load(object sender, EventArgs e)
        {
            _lessonResourcesService.UpdataNewResource();
            LoadResources();
        }

        /// <summary>
        /// 重新从第一页加载（云端拉取或新建、删除习题后）
        /// </summary>
        public void IncreaseResources()
        {
            FlowResource.Controls.Clear();
            _pageIndex = 1;
            LoadResources();
        }

        /// <summary>
        /// 追加一页习题；页码只在取到数据时前进
        /// </summary>
        private void LoadResources()
        {
            var data = _lessonResourcesService.GetExercisesDatasPagingByFKid(_pageIndex, _pageSize);
            if (data.Count > 0)
            {
                FlowResource.BackgroundImage = null;
                _pageIndex++;
            }
            else if (_pageIndex == 1)
            {
                FlowResource.BackgroundImage = Properties.Resources.default_resource;
            }
            foreach (var item in data)
            {
                var ctrl = new CtrlPersentResource(item, _title);
                ctrl.OnCtrlDoubleClick += Ctrl_OnCtrlDoubleClick;
                ctrl.OnCtrlDeleteClick += Ctrl_OnCtrlDeleteClick;
                FlowResource.Controls.Add(ctrl);
            }
        }

        private void Ctrl_OnCtrlDoubleClick(ExerciserResourceDto exerciserResourceiInfo)
        {
            if (_title == "新建练习")
            {
                MessageHub.Instance.Publish(new FrmManagerEventDatas
                {
                    FrmChangeType = FrmChangeTypes.FrmOpen,
                    FrmType = FrmTypes.FrmQuestionModifyAnswer,
                    Data = GetLibraryPackage(exerciserResourceiInfo)
                });
            }
            else
            {
                MessageHub.Instance.Publish(new FrmManagerEventDatas
                {
                    FrmChangeType = FrmChangeTypes.FrmOpen,
                    FrmType = FrmTypes.FrmDistriQuestionStemList,
                    Data = exerciserResourceiInfo
                });
            }
        }

        private void Ctrl_OnCtrlDeleteClick(ExerciserResourceDto exerciserResourceiInfo)
        {
            _lessonResourcesService.DeleteExercisesData(exerciserResourceiInfo);
            IncreaseResources();
        }

        /// <summary>
        /// 习题的题目；云端习题第一次打开时从下载的文件导入本地
        /// </summary>
        private LibraryPackageDto GetLibraryPackage(ExerciserResourceDto exerciserResourceDto)
        {
            var package = _questionService.GetQuestions(exerciserResourceDto.Id);
            if (package == null && File.Exists(exerciserResourceDto.LocationPath))
            {
                package = JsonHelper.JsonToEntity<CloudExerciseQuestionJson>(File.ReadAllText(exerciserResourceDto.LocationPath)).ToLibraryPackage(exerciserResourceDto);
                package = _questionService.AddQuestions(package, exerciserResourceDto.LocationPath);
            }
            return package ?? new LibraryPackageDto();
        }

        private void dskbtnNewExercise_Click(object sender, EventArgs e)
        {
            MessageHub.Instance.Publish(new FrmManagerEventDatas
            {
                FrmChangeType = FrmChangeTypes.FrmOpen,
                FrmType = FrmTypes.FrmQuestionCustom
            });
        }

        private void FlowResource_MouseWheel(object sender, MouseEventArgs e)
        {
            // 滚到底部附近时加载下一页
            if (FlowResource.VScrollBar.Value >= FlowResource.VScrollBar.Maximum - 10)
            {
                LoadResources();
            }
        }

        private void InitializeComponent()
        {
            this.dskbtnNewExercise = new DSkinButton();
            this.FlowResource = new CtrlFlowLayout();
            this.SuspendLayout();
            // 
            // dskbtnNewExercise
            // 
            this.dskbtnNewExercise.BaseColor = Color.White;
            this.dskbtnNewExercise.ButtonBorderColor = Color.LightGray;
            this.dskbtnNewExercise.ButtonBorderWidth = 1;
            this.dskbtnNewExercise.Dock = DockStyle.Top;
            this.dskbtnNewExercise.Font = new Font("微软雅黑", 14F);
            this.dskbtnNewExercise.ForeColor = Color.DodgerBlue;
            this.dskbtnNewExercise.IsPureColor = true;
            this.dskbtnNewExercise.Name = "dskbtnNewExercise";
            this.dskbtnNewExercise.Radius = 4;
            this.dskbtnNewExercise.ShowButtonBorder = true;
            this.dskbtnNewExercise.Size = new Size(920, 70);
            this.dskbtnNewExercise.Text = "+ 新建练习";
            this.dskbtnNewExercise.Click += new EventHandler(this.dskbtnNewExercise_Click);
            // 
            // FlowResource
            // 
            this.FlowResource.BackColor = Color.Transparent;
            this.FlowResource.BackgroundImageLayout = ImageLayout.Center;
            this.FlowResource.Dock = DockStyle.Fill;
            this.FlowResource.FlowDirection = FlowDirection.TopDown;
            this.FlowResource.Name = "FlowResource";
            this.FlowResource.WrapContents = false;
            this.FlowResource.OnCtrlScrollMaxEvent += new Action(this.LoadResources);
            this.FlowResource.MouseWheel += new MouseEventHandler(this.FlowResource_MouseWheel);
            // 
            // CtrlResourceList
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.FlowResource);
            this.Controls.Add(this.dskbtnNewExercise);
            this.Name = "CtrlResourceList";
            this.Size = new Size(920, 600);
            this.Load += new EventHandler(this.CtrlResourceList_Load);
            this.ResumeLayout(false);
        }
    }
}
