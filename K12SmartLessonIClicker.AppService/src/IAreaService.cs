/*
 * Contract for area data. It gives the area list fetched from the web or read from the database,
 * looks up one locality by name, and reads or changes the selected locality.
 */
using System.Collections.Generic;

namespace K12SmartLessonIClicker.AppService
{
    public interface IAreaService
    {
        /// <summary>
        /// 拿到开发，调研，武汉的城市列表数据
        /// </summary>
        List<AreaDetailDto> GetAreaWebData();
        /// <summary>
        /// 通过数据库内名称拿到对应地区信息
        /// </summary>
        /// <param name="name"></param>
        AreaDetailDto GetLocalityByName(string name);
        AreaDetailDto GetLocalitySelected();
        void UpdataLocalityByName(string name);
        List<AreaDetailDto> GetAreaDataFromDB();
    }
}
