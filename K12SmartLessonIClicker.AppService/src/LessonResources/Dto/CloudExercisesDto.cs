using System.Collections.Generic;

namespace K12SmartLessonIClicker.AppService.LessonResources.Dto
{
    /// <summary>
    /// 云服务器习题Dto传输对象
    /// </summary>
   public class CloudExercisesDto
    {
        /// <summary>
        /// 最后Id
        /// </summary>
        public int LastId { get; set; }
        /// <summary>
        /// 习题列表
        /// </summary>
        public List<ExerciserResourceDto> ExerciseList { get; set; }=new List<ExerciserResourceDto>();
       

    }
}
