namespace K12SmartLessonIClicker.Strings
{
    /// <summary>
    /// Each route is a relative path that gets joined to a base address, so none of them starts
    /// with a slash. Because these are const strings, their values are compiled into any assembly
    /// that references them. If a route changes, the callers must be rebuilt or they keep using the
    /// old value. Regions group the routes by feature: login and school lookup, class and student
    /// lists, lesson preparation, exams, exercises and question editing, and record statistics.
    /// Several pairs differ only by an "_optional" or "_new" suffix, which means they are separate
    /// server routes and not aliases. Pick the exact string the server expects.
    /// </summary>
    public class CloudConfig
    {
        #region 基础URl
        /// <summary>
        /// 教师登录
        /// </summary>
        public const string CloudLogin = "cloud/member/login_rsa";
        /// <summary>
        /// 学校列表
        /// </summary>
        public const string SchoolList = "cloud/index_relation_list";
        /// <summary>
        /// 学校详细信息
        /// </summary>
        public const string SchoolInfo = "school_public/school_info";
        /// <summary>
        /// 获取TOKEN
        /// </summary>
        public const string IdentityLogin = "school/identity/login";
        /// <summary>
        /// 教师信息
        /// </summary>
        public const string TeacherInfo = "user/info";
        /// <summary>
        /// 获取资源跟目录URL
        /// </summary>
        public const string ResourceUrl = "cloud/source/list_base_url";
        #endregion

        #region 班级课程列表
        /// <summary>
        /// 班级列表
        /// </summary>
        public const string ClassList = "school_public/my_info";
        /// <summary>
        /// 班级学生列表
        /// </summary>
        public const string StudentList = "public/class_student";
        #endregion
        
        #region 备课相关

        /// <summary>
        /// 教材列表-备课
        /// </summary>
        public const string BookList = "teaching/resource/book_list";        
        /// <summary>
        /// 课程目录-备课
        /// </summary>
        public const string StandardTree = "teaching/resource/course_standard_tree";
        /// <summary>
        /// 获取课件资源-备课
        /// </summary>
        public const string ResourceList = "teaching/resource/list_new";
        /// <summary>
        /// 教辅
        /// </summary>
        public const string QuestionPackage = "teaching/resource/question_package_new";
        /// <summary>
        /// 同步训练-OK
        /// </summary>
        public const string QuestionPeriodPackage = "teaching/resource/question_period_package";
        /// <summary>
        /// 备课资源推送下载
        /// </summary>
        public const string UploadLesson = "teaching/resource/upload_lesson";
        /// <summary>
        /// 获取练习列表
        /// </summary>
        public const string QuestionPeriodList = "teaching/resource/question_period_list_new";
        /// <summary>
        /// 获取练习资源
        /// </summary>
        public const string QuestionPeriodDetails = "teaching/resource/question_period_details_new";

        #endregion

        #region 考试
        /// <summary>
        /// 获取考试列表
        /// </summary>
        public const string ExamList = "exam/list";
        /// <summary>
        /// 考试基础数据
        /// </summary>
        public const string ExamBasic = "exam/basic_data";
        /// <summary>
        /// 考试基础数据可选下载
        /// </summary>
        public const string ExamBasicOptional = "exam/basic_data_optional";
        /// <summary>
        /// 考试上传
        /// </summary>
        public const string ExamUpload = "exam/upload_lesson";
        /// <summary>
        /// 考试上传可选下载
        /// </summary>
        public const string ExamUploadOptional = "exam/upload_lesson_optional";

        /// <summary>
        /// 考试自动下载
        /// </summary>
        public const string AutomaticUploadOptional = "automatic/upload_lesson_optional";
        #endregion

        #region  练习相关
        /// <summary>
        /// 练习/作业列表
        /// </summary>
        public const string ExerciseList = "exercise/list_new";
        /// <summary>
        /// 练习/作业基础数据
        /// </summary>
        public const string ExcriseBasicData = "exercise/basic_data_new";
        /// <summary>
        /// 练习上传
        /// </summary>
        public const string ExerciseUpload = "exercise/upload_lesson";
        /// <summary>
        /// 练习上传
        /// </summary>
        public const string Upload_lesson_exercise = "exercise/upload_lesson_exercise";
        /// <summary>
        /// 练习学段类型:学段：小学1，初中2，高中
        /// </summary>
        public const string ExerciseGradeSection = "question/grade_section";
        /// <summary>
        /// 练习题目列表
        /// </summary>
        public const string ExerciseQuestionList = "question/list";
        /// <summary>
        /// 练习试卷详情
        /// </summary>
        public const string ExercisePaperDetails = "question/paper_details";
        /// <summary>
        /// 练习题目：新增题目
        /// </summary>
        public const string ExerciseQuestionAdd = "question/add";
        /// <summary>
        /// 练习题目：更新
        /// </summary>
        public const string ExerciseQuestionEdit = "question/edit";
        /// <summary>
        /// 练习题目：删除
        /// </summary>
        public const string ExerciseQuestionDel = "question/del";
        /// <summary>
        /// 练习题目：保存排序
        /// </summary>
        public const string ExerciseQuestionSave = "question/save";
        /// <summary>
        /// 练习题目：开启，关闭练习题目（2：开启  1：关闭）
        /// </summary>
        public const string ExerciseQuestionOpen = "question/set";
        #endregion

        #region 0313新增接口

        /// <summary>
        /// 批改-作业、练习记录
        /// </summary>
        public const string DownLoadRecord = "lesson_record/list";
        /// <summary>
        /// 答题情况统计
        /// </summary>
        public const string DownLoadRecordStatistics = "lesson_new/record/question_statistics_v3_1";
        /// <summary>
        /// 获取批改详情
        /// </summary>
        public const string DownLoadRecordMarkingDetails = "lesson_record/exercise_student_statistics";
        /// <summary>
        /// 课堂练习：学生答案明细：用于批改或者单个学生的答题情况统计
        /// </summary>
        public const string LessonRecordExerciseStudentDetail = "lesson_record/exercise_student_detail";
        #endregion

        /// <summary>
        /// 使用时长
        /// </summary>
        public const string UsingTimes = "public/upload_statistics";

        /// <summary>
        /// Lower-case HTTP method name. It is kept as a string constant so request code can compare
        /// against or pass a single spelling.
        /// </summary>
        public const string Post = "post";

        /// <summary>
        /// Lower-case companion to Post. Use it in the same way so both method names follow one
        /// convention.
        /// </summary>
        public const string Get = "get";
        /// <summary>
        /// 老师初次登录后，设置的云学校code
        /// </summary>
        public const string DefaultSchoolCode = "cloud";
        /// <summary>
        /// 客户端类型
        /// </summary>
        public const int  ClientType = 2;
    }
}
