/*
 * Builds a single-question analysis workbook with NPOI from one ExerciseAnalyView and writes it to
 * a file. CreateExcel creates the workbook, then calls the per-sheet builders in a fixed order.
 * Each builder converts the view into flat Excel models through a MapperTo method, then hands them
 * to a sheet class that lays out rows. Question details and class names come from two application
 * services resolved once from Program.container. Question details are read either from cloud
 * record JSON or from a direct service query, depending on the view's Type.
 */
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.AppService.ClassHome.Dto;
using K12SmartLessonIClicker.AppService.QuestionWork.Dto;
using K12SmartLessonIClicker.Forms.Manager.Reports.Models;
using K12SmartLessonIClicker.Forms.Manager.Reports.Sheets;
using K12SmartLessonIClicker.Strings;
using Newtonsoft.Json;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace K12SmartLessonIClicker.Forms.Manager.Reports
{
    /// <summary>
    /// 单题分析Excel报表-管理器
    /// </summary>
    public class AnalysisExcelReportManager
    {
        /// <summary>
        /// Shared instance, created on first read of Instance and reused afterwards, so both
        /// services are resolved once per process.
        /// </summary>
        private static AnalysisExcelReportManager _instance;

        /// <summary>
        /// Supplies question analysis details, either as stored cloud record JSON or through
        /// GetQuestionAnalyDetails.
        /// </summary>
        private readonly IClassRecordService _classRecordService = null;

        /// <summary>
        /// Used only by GetClassName to find the class name for the view's classKid.
        /// </summary>
        private readonly IClassHomeService _classHomeService = null;
        /// <summary>
        /// Private so that instances come only through Instance; both services must be registered
        /// in Program.container before the first access.
        /// </summary>
        private AnalysisExcelReportManager()
        {
            this._classRecordService = Program.container.GetInstance<IClassRecordService>();
            this._classHomeService = Program.container.GetInstance<IClassHomeService>();
        }
        /// <summary>
        ///   EXCLE管理器实例
        /// </summary>
        public static AnalysisExcelReportManager Instance
        {
            get
            {
                // Lazy creation: the first caller constructs the manager and later callers get the
                // same object.
                if (_instance == null)
                {
                    _instance = new AnalysisExcelReportManager();
                }
                return _instance;
            }
        }
        /// <summary>
        /// 生成Excel
        /// </summary>
        /// <param name="exerciseAnalyView"></param>
        /// <param name="fileName"></param>
        public void CreateExcel(ExerciseAnalyView exerciseAnalyView,string fileName)
        {
            // Sheets are added in the order 题目统计, 单题分析, 学生统计 and then, only in score mode, 学生小题分,
            // so that is the tab order in the saved file.
            XSSFWorkbook workbook = new XSSFWorkbook();
            // 生成题目统计表
            CreateQuestionSheet(workbook, exerciseAnalyView);
            // 生成单题分析表
            CreateSingleQuestionAnalysisSheet(workbook, exerciseAnalyView);
            // 生成学生统计表
            CreateStudentSheet(workbook, exerciseAnalyView);
            // 生成得分统计表
            if (exerciseAnalyView.ScoreMode != 0)
            {
                // ScoreMode 0 counts correct answers and has no per-question scores, so the score
                // detail sheet is built only when ScoreMode is non-zero.
                CreateStudentScoreDetailSheet(workbook, exerciseAnalyView);
            }
            // File.Create overwrites an existing file at fileName; the workbook is written only
            // after every sheet has been filled.
            using (FileStream stream = File.Create(fileName))
            {
                workbook.Write(stream);
            }
        }
        /// <summary>
        /// 题目统计
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="exerciseAnalyView"></param>
        public void CreateQuestionSheet(XSSFWorkbook workbook, ExerciseAnalyView exerciseAnalyView)
        {
            // 题目统计表标题数据
            SummaryExcelModel summaryExcelModel = MapperToSummaryExcelModel(exerciseAnalyView);
            // The summary block and the question table share this one sheet, stacked vertically.
            ISheet sheet = workbook.CreateSheet("题目统计");
            sheet.HorizontallyCenter = true;
            // The summary starts at row 0, and Create returns the row index where the question
            // table should begin.
            SummarySheet summarySheet = new SummarySheet(sheet, 0);
            // 生成题目统计表标题
            int rowIndex= summarySheet.Create(summaryExcelModel);
            
            // One model per entry in Questions, in the same order, carrying number, correct rate
            // and score rate.
            List<QuestionExcelModel> questionExcelModels = MapperToQuestionExcelModel(exerciseAnalyView);
            // 生成题目统计表
            QuestionSheet questionSheet = new QuestionSheet(sheet, rowIndex);
            // The returned row index is the row after the table; nothing else is placed on this
            // sheet afterwards.
            rowIndex = questionSheet.Create(questionExcelModels,summaryExcelModel.WorkName, exerciseAnalyView.ScoreMode);
        }
        /// <summary>
        /// 生成学生统计表
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="exerciseAnalyView"></param>
        public void CreateStudentSheet(XSSFWorkbook workbook, ExerciseAnalyView exerciseAnalyView)
        {
            // 学生统计表数据
            List<StudentAnalysisExcelModel> excelModels = MapperToStudentAnalysisExcelModel(exerciseAnalyView);
            // The student table starts at row 0 of its own sheet. ScoreMode is passed so the sheet
            // can choose between count/rate columns and score columns.
            ISheet sheet = workbook.CreateSheet("学生统计");
            sheet.HorizontallyCenter = true;
           
            StudentAnalysisSheet studentAnalysisSheet = new StudentAnalysisSheet(sheet, 0);
            studentAnalysisSheet.Create(exerciseAnalyView.WorkName, excelModels,exerciseAnalyView.ScoreMode);
        }
        /// <summary>
        /// 创建单题分析表
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="exerciseAnalyView"></param>
        public void CreateSingleQuestionAnalysisSheet(XSSFWorkbook workbook, ExerciseAnalyView exerciseAnalyView)
        {
            // 单题分析表数据
            List<QuestionAnalysisExcelModel> excelModels = MapperToQuestionAnalysisExcelModel(exerciseAnalyView);
            // Building these models calls GetQuestionDetail once per question, so this sheet costs
            // one service lookup per question.
            ISheet sheet = workbook.CreateSheet("单题分析");
            sheet.HorizontallyCenter = true;
         
            QuestionAnalysisSheet studentAnalysisSheet = new QuestionAnalysisSheet(sheet, 0);
            studentAnalysisSheet.Create(exerciseAnalyView.WorkName, excelModels, exerciseAnalyView.ScoreMode);
        }
        /// <summary>
        ///   创建学生小题分表
        /// </summary>
        /// <param name="workbook"></param>
        /// <param name="exerciseAnalyView"></param>
        public void CreateStudentScoreDetailSheet(XSSFWorkbook workbook, ExerciseAnalyView exerciseAnalyView)
        {
            // Unlike the other sheet classes, this one is constructed without a starting row.
            StudentScoreDetailSheet studentScoreDetailSheet = new StudentScoreDetailSheet(workbook.CreateSheet("学生小题分"));
            StudentScoreDetailExcelModel excelModel = MapperToStudentScoreDetailExcelModel(exerciseAnalyView);
            studentScoreDetailSheet.Create(excelModel);
        }
        /// <summary>
        /// 数据转换
        /// </summary>
        /// <param name="exerciseAnalyView"></param>
        /// <returns></returns>
        SummaryExcelModel MapperToSummaryExcelModel(ExerciseAnalyView exerciseAnalyView)
        {
            // WorkTime falls back to the current time, formatted like "2024-03-05 14:30", when the
            // view's value is null, empty or whitespace.
            SummaryExcelModel excelModel = new SummaryExcelModel()
            {
                WorkName = exerciseAnalyView.WorkName,
                WorkTime = string.IsNullOrWhiteSpace(exerciseAnalyView.WorkTime) ? DateTime.Now.ToString("yyyy-MM-dd HH:mm"):exerciseAnalyView.WorkTime,
                AverageCorrectRate = exerciseAnalyView.AverageCorrectRate,
                ClassName = GetClassName(exerciseAnalyView),
                NotCount = exerciseAnalyView.NotCount,
                Rate00Count = exerciseAnalyView.Rate00Count,
                Rate60Count = exerciseAnalyView.Rate60Count,
                Rate80Count = exerciseAnalyView.Rate80Count,
                Rate90Count = exerciseAnalyView.Rate90Count,
                TotalCount = exerciseAnalyView.Students.Count(),
                ScoreModel = exerciseAnalyView.ScoreMode,
                TotalScore = exerciseAnalyView.TotalScore,
                AverageCorrectScore = exerciseAnalyView.AverageScore
            };
            // TotalCount is the number of entries in Students, including those counted as
            // NotCount. GetClassName above makes a service call.
            return excelModel;
        }
        /// <summary>
        /// 数据转换
        /// </summary>
        /// <param name="exerciseAnalyView"></param>
        /// <returns></returns>
        List<QuestionExcelModel> MapperToQuestionExcelModel(ExerciseAnalyView exerciseAnalyView)
        {
            // Copies only number, correct rate and score rate. Order follows
            // exerciseAnalyView.Questions, and an empty Questions yields an empty list.
            var excelModels = new List<QuestionExcelModel>();
            foreach (var questionView in exerciseAnalyView.Questions)
            {
                QuestionExcelModel excelModel = new QuestionExcelModel()
                {
                    CorrectRate = questionView.CorrectRate,
                    Number = questionView.Number,
                    ScoreRate = questionView.ScoreRate
                };
                excelModels.Add(excelModel);
            }
            return excelModels;
        }
        /// <summary>
        /// 数据转换
        /// </summary>
        /// <param name="exerciseAnalyView"></param>
        /// <returns></returns>
        List<QuestionAnalysisExcelModel> MapperToQuestionAnalysisExcelModel(ExerciseAnalyView exerciseAnalyView)
        {
            var excelModels = new List<QuestionAnalysisExcelModel>();
            foreach (var questionView in exerciseAnalyView.Questions)
            {
                QuestionAnalysisExcelModel excelModel = new QuestionAnalysisExcelModel();
                // The detail is fetched per question. For Type 0, this re-reads and re-parses the
                // whole cloud record each time.
                var question = this.GetQuestionDetail(questionView.QuestionId, exerciseAnalyView);
                excelModel.CorrectRate = question.ExerciseAnalyDetails.CorrectRate;
                excelModel.Number = question.ExerciseAnalyDetails.QuestionNumber;
                excelModel.Answer = question.ExerciseAnalyDetails.AnswerDes;

                // One item per option with its student count, in the order the details list them.
                foreach (var option in question.ExerciseAnalyDetails.OptionAnaly)
                {
                    QuestionAnalysisItemExcelModel item = new QuestionAnalysisItemExcelModel();
                    item.Option = option.Option;
                    item.StudentCount = option.StudentCount;
                    excelModel.Items.Add(item);
                }
                
                excelModels.Add(excelModel);
            }
            return excelModels;
        }
        /// <summary>
        ///   学生统计Excel表模型转换
        /// </summary>
        /// <param name="exerciseAnalyView"></param>
        /// <returns></returns>
        List<StudentAnalysisExcelModel> MapperToStudentAnalysisExcelModel(ExerciseAnalyView exerciseAnalyView)
        {
            // One row per student, in the order of the Students collection.
            var excelModels = new List<StudentAnalysisExcelModel>();
            foreach (var item in exerciseAnalyView.Students)
            {
                StudentAnalysisExcelModel excelModel = new StudentAnalysisExcelModel();
                excelModel.Name = item.Name;
                excelModel.Number = item.Number;
                // ScoreMode 0 fills only CorrectCount and CorrectRate; any other mode fills only
                // Score and ScoreRate. The unused pair stays at its default value.
                if (exerciseAnalyView.ScoreMode == 0)
                {
                    excelModel.CorrectCount = item.CorrectCount;
                    excelModel.CorrectRate = item.CorrectRate;
                }
                else
                {
                    excelModel.Score = item.Score;
                    excelModel.ScoreRate = item.ScoreRate;
                }
                
                excelModels.Add(excelModel);
            }
            return excelModels;
        }
        /// <summary>
        /// 学生小题分Excel表模型转换
        /// </summary>
        /// <param name="exerciseAnalyView"></param>
        /// <returns></returns>
        StudentScoreDetailExcelModel MapperToStudentScoreDetailExcelModel(ExerciseAnalyView exerciseAnalyView)
        {
            StudentScoreDetailExcelModel excelModel = new StudentScoreDetailExcelModel();
            excelModel.ClassName = GetClassName(exerciseAnalyView);
            // Section counter that becomes the Chinese numeral prefix: the first group is 一, the
            // second 二, and so on.
            var bigNumber = 1;
            // Questions are grouped by BigNum. GroupBy keeps the order in which each BigNum first
            // appears, which sets the section order.
            foreach (var item in exerciseAnalyView.QuestionViews.GroupBy(p => p.BigNum))
            {
                var  questionType = new StudentScoreDetailExcelQuestionItemModel();
                string questionTypeDes = string.Empty;
                // A group always has at least one member, so FirstOrDefault here is never null.
                // Its TypeDes is the fallback section title.
                questionTypeDes = item.FirstOrDefault().TypeDes;
                // If any question in the section has Type 1, the first such question's TypeDes
                // replaces the fallback title.
                var bigItm = item.FirstOrDefault(p => p.Type == 1);
                if (bigItm != null)
                {
                    questionTypeDes = bigItm.TypeDes;
                }
                // For example, the third group with title 填空题 becomes "三、填空题".
                questionType.Name = NumberToChinese(bigNumber++) + "、" + questionTypeDes;
                // Question numbers within a section are sorted by Number, each carrying its id and
                // full score.
                questionType.QuestionNo.AddRange(item.OrderBy(p=>p.Number).Select(p =>new StudentScoreQuestionIdNumber(p.QuestionId,p.Number,p.Score)));
                // Section total is the sum of its questions' full scores, e.g. 3 questions of 2
                // points give 6.
                questionType.Socre = item.Sum(p => p.Score);
                excelModel.Questions.Add(questionType);
            }

            foreach (var item in exerciseAnalyView.StudentViews)
            {
                StudentScoreDetailExcelItemModel studentScoreDetailExcelItemModel = new StudentScoreDetailExcelItemModel();
                studentScoreDetailExcelItemModel.Name = item.Name;
                // A student whose Results is null is left out of the sheet entirely, not listed
                // with empty scores.
                if (item.Results != null)
                {
                    foreach (var result in item.Results)
                    {
                        // Each result is matched to its question by QuestionId. A result whose
                        // question is not in QuestionViews adds no score cell.
                        var question = exerciseAnalyView.QuestionViews.FirstOrDefault(p => p.QuestionId == result.QuestionId);
                        float score = 0;
                        if (question != null)
                        {
                            // IsCorrect 1 earns the question's full Score, 2 earns MissingScore,
                            // and any other value keeps 0. For example, a 4-point question with
                            // MissingScore 2 and IsCorrect 2 records 2.
                            if (result.IsCorrect == 1)
                            {
                                score = question.Score;
                            }
                            else if (result.IsCorrect == 2)
                            {
                                score = question.MissingScore;
                            }
                            // BigNum and Number are stored with each score so the sheet can place
                            // it under the matching section and question.
                            studentScoreDetailExcelItemModel.Scores.Add(new StudentScoreQuestionIdNumber(result.QuestionId,question.BigNum,question.Number,score));
                        }
                    }
                    excelModel.Students.Add(studentScoreDetailExcelItemModel);
                }
            }
           
            return excelModel;
        }
        /// <summary>
        ///   获取问题详情
        /// </summary>
        ExerciseView  GetQuestionDetail(int id, ExerciseAnalyView analyView)
        {
            ExerciseView exerciseView = new ExerciseView();
            // The full analysis view is attached so the returned ExerciseView carries both the
            // summary and the per-question detail.
            exerciseView.ExerciseAnaly = analyView;
            // Type 0 reads stored cloud record JSON; any other Type asks the service to compute
            // the details from the view.
            if (analyView.Type == 0)
            {
                //获取作业结果详情
                string data = _classRecordService.GetCloudClassRecordInfo(analyView.RecordId).RecordJsonDetail;
                // The record's detail is a JSON array with one entry per question, and each entry
                // holds its own nested JSON string.
                var content = JsonConvert.DeserializeObject<List<ExerciseViewCloudDetail>>(data);
                // The record must contain an entry for id. Otherwise FirstOrDefault yields null,
                // and reading RecordJsonDetail from it throws.
                string conJson = content.Where(o => o.QuestionId == id).FirstOrDefault().RecordJsonDetail;
                // Second deserialization: the nested string becomes the option-level analysis used
                // by the 单题分析 sheet.
                var analyDetails = JsonConvert.DeserializeObject<ExerciseAnalyDetailsView>(conJson);

                exerciseView.ExerciseAnalyDetails = analyDetails;
            }
            else
            {
                //获取作业结果详情
                var analyDetails = _classRecordService.GetQuestionAnalyDetails(id, analyView);
                exerciseView.ExerciseAnalyDetails = analyDetails;
            }
           
            return exerciseView;
        }
        /// <summary>
        ///   获取班级名称
        /// </summary>
        /// <param name="analyView"></param>
        /// <returns></returns>
        string GetClassName(ExerciseAnalyView analyView)
        {
            // Fetches the class list from the service on every call and matches Id against the
            // view's classKid.
            TeacherClassDto teacherClassDto = _classHomeService.GetClassListByFkId().FirstOrDefault(p=>p.Id== analyView.classKid);
            if (teacherClassDto == null)
            {
                // When no class matches, the name cached for the logged-in class is used instead.
                return ClassLoginDataCache.ClassName;
            }

            return teacherClassDto.ClassName;
        }
        /// <summary>
        /// 数字转汉字
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        string NumberToChinese(int number)
        {
            // Builds the numeral recursively. The leading digit is mapped, a unit is appended
            // based on digit count, and the rest of the number is converted by a recursive call.
            string strChinese = string.Empty;
            string str = number.ToString();

            // Only the first character is examined. '0', or any other character outside 1–9, maps
            // to 零.
            switch(str.Substring(0,1))
            {
                    case  "1":
                    strChinese = "一";
                    break;
                    case  "2":
                    strChinese = "二";
                    break;
                    case  "3":
                    strChinese = "三";
                    break;
                    case  "4":
                    strChinese = "四";
                    break;
                    case  "5":
                    strChinese = "五";
                    break;
                    case  "6":
                    strChinese = "六";
                    break;
                    case  "7":
                    strChinese = "七";
                    break;
                    case  "8":
                    strChinese = "八";
                    break;
                    case  "9":
                    strChinese = "九";
                    break;
                default:
                    strChinese = "零";
                    break;
            }
          
            // Single-digit numbers end here with just their digit character.
            if (str.Length > 1)
            {
                // Units follow the total digit count: 2 gives 十, 3 gives 百, 4 gives 千 and 5 gives
                // 万. Lengths 6 and 7 give 十 and 百, leaving the 万 to come from the recursive call
                // on the remaining five digits.
                switch (str.Length)
                {
                    case 2:
                    case 6:
                        strChinese += "十";
                        break;
                    case 3:
                    case 7:
                        strChinese += "百";
                        break;
                    case 4:
                        strChinese += "千";
                        break;
                    case 5:
                        strChinese += "万";
                        break;
                    // Eight or more digits append no unit.
                    default:
                        strChinese = strChinese ?? "";
                        break;
                }

                // The leading digit is dropped and the rest is parsed as an integer, so leading
                // zeros vanish. For example, 12 gives "一" + "十" + NumberToChinese(2), which is
                // "一十二".
                strChinese += NumberToChinese(Int32.Parse(str.Substring(1, str.Length - 1)));
            }

            return strChinese;
        }
    }
}
