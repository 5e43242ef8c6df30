/*
 * Extension methods that turn a cloud exercise description into a package of question groups, and
 * that package into a clicker send request. ToLibraryPackage maps each section to a group and each
 * select or judge question to a resource entry. ToSendQuestion flattens the groups into numbered
 * questions and picks a course code from the cached course name. It stores the request and title
 * in static adapter state before returning. ReplaceHtmlTag strips markup from section bodies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.AppService.LessonResources.Dto;
using K12SmartLessonIClicker.Common;
using K12SmartLessonIClicker.Enums;
using K12SmartLessonIClicker.Strings;
using K12SmartLessonIClicker.Strings.Base.DataCloud;
using K12AdapterLibrary.Models;
using K12AdapterLibrary.AnswerAdapter;

namespace K12SmartLessonIClicker.Forms.ExtendMethod
{
    public static class QuestionResourceExtension
    {
        public static LibraryPackageDto ToLibraryPackage(this CloudExerciseQuestionJson jsonModel,
            ExerciserResourceDto model)
        {
            var package = new LibraryPackageDto();
            package.Title = model.Title;
            package.Id = (long)model.Id;
            package.CloudKey = model.Key;

            // The total score is parsed only for scored resources with non-empty score text;
            // float.Parse throws on malformed text, while the question scores below use TryParse.
            if (model.IsScore != IsScoreEnum.无分值 && jsonModel.score != null && !string.IsNullOrEmpty(jsonModel.score))
            {
                package.Score = float.Parse(jsonModel.score);//练习总分数
            }
            package.IsScore = model.IsScore;
            for (int i = 0; i < jsonModel.sections.Length; i++)
            {
                var saction = jsonModel.sections[i];
                QuestionGroupDto qGroup = new QuestionGroupDto();
                qGroup.Order = saction.order;
                // The section's ordinal text is kept as Order and also converted to a number,
                // which later becomes bnum in the send request.
                qGroup.Number = ConvertNumHelper.ConvertChinaToNumber(saction.order);
                if(saction.score!=null&&!string.IsNullOrEmpty(saction.score))
                {
                    qGroup.Score = float.Parse(saction.score);
                }
              
                // A length of 0 means no truncation, so the whole stripped body becomes the title.
                qGroup.Title = ReplaceHtmlTag(saction.body, 0);
                if ("select".Equals(saction.category))
                {
                    qGroup.QType = QuestionType.单选组;
                }
                else if ("judge".Equals(saction.category))
                {
                    qGroup.QType = QuestionType.判断组;
                }
                else if ("subjective".Equals(saction.category))
                {
                    qGroup.QType = QuestionType.主观文档组;
                }
                else if ("mix".Equals(saction.category))
                {
                    qGroup.QType = QuestionType.混合组;
                }
                // A blank body falls back to a default title by group type; a category matching
                // none of the four strings leaves QType at its default and hits the empty default
                // branch.
                if (string.IsNullOrEmpty(qGroup.Title))
                {
                    switch (qGroup.QType)
                    {
                        case QuestionType.单选组:
                            qGroup.Title = "选择题";
                            break;
                        case QuestionType.判断组:
                            qGroup.Title = "判断题";
                            break;
                        case QuestionType.主观文档组:
                            qGroup.Title = "主观题";
                            break;
                        case QuestionType.混合组:
                            qGroup.Title = "混合题";
                            break;
                        default:
                            break;
                    }
                }
                // Subjective sections are dropped entirely: neither their questions nor the group
                // reach the package.
                if (qGroup.QType != QuestionType.主观文档组)
                {
                    foreach (var subQues in saction.questions)
                    {
                        QuestionResourceDto resDto = new QuestionResourceDto();
                        resDto.UUId = subQues.uuid;
                        resDto.Number = subQues.order;
                        resDto.Options = subQues.optionNum;
                        resDto.Answer = subQues.correct;
                        float score;
                        // TryParse leaves 0 when the text is null, empty or malformed, so such a
                        // question scores 0 instead of failing.
                        float.TryParse(subQues.score, out score);
                        resDto.Score = score;

                        float missingScore;
                        float.TryParse(subQues.missingScore, out missingScore);
                        resDto.MissingScore = missingScore;

                        if ("select".Equals(subQues.category))
                        {
                            resDto.Type = 0;
                            // A select answer longer than one character, e.g. "AC", marks the
                            // question as multiple choice (Type 1); "B" stays Type 0.
                            if (subQues.correct != null && subQues.correct.Length > 1)
                            {
                                resDto.Type = 1;
                            }
                        }
                        else if ("judge".Equals(subQues.category))
                        {
                            resDto.Type = 2;
                            // Judge answers "true" and "false" become "1" and "0"; any other text
                            // is kept as it was.
                            if ("true".Equals(subQues.correct))
                            {
                                resDto.Answer = "1";
                            }
                            else if ("false".Equals(subQues.correct))
                            {
                                resDto.Answer = "0";
                            }
                        }
                        else
                        {
                            // Questions of any other category are skipped and never added to the
                            // group.
                            continue;
                        }
                        resDto.Explain += subQues.analysis;
                        qGroup.QuestionList.Add(resDto);
                    }

                    package.QuestionGroupList.Add(qGroup);
                }
            }
            return package;
        }

        /// <summary>
        /// Each question's snum comes from its own number and bnum from its group's number;
        /// workname becomes the request name.
        /// </summary>
        public  static SendQuestion ToSendQuestion(this LibraryPackageDto model,string workname,string title)
        {
            var q = new SendQuestion();
            var qs = new List<Question>();
            foreach (var group in model.QuestionGroupList)
            {
                // A single multiple-choice question in a group switches the whole group into mixed
                // mode.
                var mixed =group.QuestionList.Exists(item=>item.Type==1);
                foreach (var question in group.QuestionList)
                {
                    var qa = new Question();
                    qa.snum = question.Number;
                    qa.bnum = group.Number;
                    // In mixed mode, single choice (0) is promoted to 1 and other types pass
                    // unchanged. For example, {0,1,2} becomes {1,1,2}, while a group {0,2} with no
                    // Type 1 stays {0,2}.
                    qa.nType = qa.type =mixed? (question.Type == 0?  1:question.Type):question.Type;
                    qs.Add(qa);
                }
            }
            q.course = ConvertCourseType(ClassLoginDataCache.CoureseName);
            q.name = workname;
            // cmd is 0 for zero or one question and 2 for more; three questions give 2.
            q.cmd = qs.Count <= 1 ? 0 : 2;
            q.questions = qs.ToArray();
            // The request and title are kept in static state, so each call replaces what the
            // previous call stored.
            QuestionAdapterConstant.Question = q;
            QuestionAdapterConstant.Title = title;

            return q;
        }

        /// <summary>
        /// Keywords are tested in a fixed order and the first match wins, so a name holding two
        /// subjects gets the earlier one's code; course must not be null.
        /// </summary>
        private static int ConvertCourseType(String course)
        {
            int type = 0;
            if (course.Contains("数学"))
                type = 1;
            else if (course.Contains("语文"))
                type = 2;
            else if (course.Contains("英语"))
                type = 3;
            else if (course.Contains("物理"))
                type = 4;
            else if (course.Contains("化学"))
                type = 5;
            else if (course.Contains("生物"))
                type = 6;
            else if (course.Contains("地理"))
                type = 7;
            else if (course.Contains("政治"))
                type = 8;
            else if (course.Contains("历史"))
                type = 9;
            else if (course.Contains("技术"))
                type = 10;
            else
            {
                // Any name matching no keyword, including an empty string, maps to 11.
                type = 11;//其他
            }
            return type;
        }

        public static string ReplaceHtmlTag(string html, int length = 0)
        {
            // Null or empty input is returned unchanged.
            if (string.IsNullOrEmpty(html))
            {
                return html;
            }
            // Tags are removed first, and then entities are deleted rather than decoded, so
            // "<p>a&amp;b</p>" becomes "a&amp;b" and then "ab".
            string text = Regex.Replace(html, "<[^>]+>", "");
            text = Regex.Replace(text, "&[^;]+;", "");
            // A positive length cuts the stripped text to that many characters; 0 or a negative
            // value keeps it whole.
            if (length > 0 && text.Length > length)
            {
                return text.Substring(0, length);
            }
            return text;
        }
    }

}
