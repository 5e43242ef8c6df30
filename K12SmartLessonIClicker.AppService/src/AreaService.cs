/*
 * Keeps a local table of regions in sync with a cloud region list and tracks which region is
 * currently selected. GetAreaWebData fetches the list over HTTP, DeserializeToLocality keeps the
 * active entries, and AddAreaDatasToDB inserts or updates them by name before DTOs are returned.
 * UpdataLocalityByName flags one row as IsDefult and writes its id, RegionID and Url into the
 * static ForeignKeyIdCache and CloudApiAddress, which GetLocalitySelected later reads back from
 * the table. Failures in GetAreaWebData and GetAreaDataFromDB are logged and returned as null
 * instead of thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using AutoMapper;
using K12SmartLessonIClicker.AppService;
using K12SmartLessonIClicker.Common;
using K12SmartLessonIClicker.Data.Platform;
using K12SmartLessonIClicker.EntityFramework.Entities;
using K12SmartLessonIClicker.Strings;
using K12SmartLessonIClicker.Web;
using K12SmartLessonIClicker.Web.CloudModels;
using Tb_Area = K12SmartLessonIClicker.EntityFramework.Entities.Tb_Area;

namespace K12SmartLessonIClicker.AppService
{
    // ReSharper disable once InconsistentNaming
    public class AreaService : IAreaService
    {
        /// <summary>
        /// Taken from the unit of work in the constructor, so tracked changes reach the database
        /// only through _unitOfWork.Commit().
        /// </summary>
        private readonly Repository<Tb_Area> _areaRepository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogService _logService;
        private readonly IHttpPlatFormClient _httpPlatform;

        public AreaService(IUnitOfWork unitOfWork, ILogService logService, IHttpPlatFormClient httpPlatFormClient)
        {
            _unitOfWork = unitOfWork;
            _logService = logService;
            _areaRepository = _unitOfWork.Repository<Tb_Area>();
            _httpPlatform = httpPlatFormClient;
        }

        /// <summary>
        /// 从web获取数据 
        /// </summary>
        /// <returns></returns>
        public List<AreaDetailDto> GetAreaWebData()
        {
            try
            {
                var url = CloudApiAddress.RegionUrl;
                // Both .Result calls block the calling thread until the request and the body read
                // finish, and any exception they raise lands in the catch below.
                var r = _httpPlatform.GetAsync(url).Result.Content.ReadAsStringAsync().Result;
                if (r == null)
                {
                    return null;
                }
                // Rows are saved before the DTOs are built, and the DTOs come from the downloaded
                // list, so local rows missing from the cloud list are not returned.
                List<Tb_Area> list = DeserializeToLocality(r);
                AddAreaDatasToDB(list);
                List<AreaDetailDto> jsonList = new List<AreaDetailDto>();
                foreach (var item in list)
                {
                    jsonList.Add(new AreaDetailDto {Name = item.Name, Url = item.Url, RegionID = item.RegionID});
                }
                _logService.WriteInformationLog(typeof(AreaService),"获取web数据成功");
                return jsonList;
            }
            catch (Exception e)
            {
                //日志写入
                _logService.WriteErrorLog(typeof(AreaService),e);
                _logService.WriteInformationLog(typeof(AreaService), "获取web数据失败");
                // Null marks a failure, as distinct from an empty list when the cloud has no
                // active regions.
                return null;
            }
            
        }

        /// <summary>
        ///  将从云端获取到的数据添加进数据库，如果已存在则更新数据
        /// </summary>
        /// <param name="request"></param>
        private void AddAreaDatasToDB(List<Tb_Area> request)
        {
            // The table is loaded once and matched in memory by Name, so a name that appears twice
            // in request is added twice, because list is not refreshed after Add.
            var list = _areaRepository.GetAll().ToList();
            foreach (var item in request)
            {
                var dbArea = list.FirstOrDefault(p => p.Name == item.Name);
                if (dbArea == null)
                {
                    _areaRepository.Add(item);
                }
                else
                {
                    // An existing row keeps its Id and IsDefult, so the current selection survives
                    // a refresh.
                    dbArea.UpdateTime = DateTime.Now;
                    dbArea.Url = item.Url;
                    dbArea.Name = item.Name;
                    dbArea.RegionID = item.RegionID;
                    _areaRepository.Update(dbArea);
                }
            }
            // A single commit saves all inserts and updates together.
            _unitOfWork.Commit();
            _logService.WriteInformationLog(typeof(AreaService),"添加地区成功");
        }

        /// <summary>
        /// 根据选择地区获取地区信息
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public AreaDetailDto GetLocalityByName(string name)
        {
            // For a row with Id 5 this sets CurrentAreaId to 5 and returns its DTO, but unlike
            // UpdataLocalityByName it changes neither IsDefult nor BaseUrl.
            var area = _areaRepository.GetAll().Where(p => p.Name == name).FirstOrDefault();
            if (area != null)
            {
                ForeignKeyIdCache.CurrentAreaId = area.Id;
                return Mapper.Map<AreaDetailDto>(area);
            }
            return null;
        }
        public AreaDetailDto GetLocalitySelected()
        {
            // Reads the row flagged by UpdataLocalityByName.
            var area = _areaRepository.First(p => p.IsDefult == true);
            if (area != null)
            {               
                return Mapper.Map<AreaDetailDto>(area);
            }
            return null;
        }
        /// <summary>
        /// 根据选择地区更新地区信息
        /// </summary>
        /// <param name="name"></param>
        public void UpdataLocalityByName(string name)
        {
            // Every flag is cleared before the lookup, so a name with no matching row leaves no
            // region selected after the commit and the static caches unchanged.
            var list = _areaRepository.GetAll().ToList();
            for (int i = 0; i < list.Count; i++)
            {
                list[i].IsDefult = false;
            }
            var area = _areaRepository.First(p => p.Name == name);
            if (area != null)
            {
                ForeignKeyIdCache.CurrentAreaId = area.Id;
                ForeignKeyIdCache.CurrentRegionId = area.RegionID;
                area.IsDefult = true;
                // A static assignment, so the new base address holds for the whole process, not
                // just this service instance.
                CloudApiAddress.BaseUrl = area.Url;
            }
            // Saves the cleared flags and the new selection in one commit.
            _unitOfWork.Commit();
            _logService.WriteInformationLog(typeof(AreaService), "更新地区选择成功");
        }
        /// <summary>
        /// 从本地DB获取数据 
        /// </summary>
        /// <returns></returns>
        public List<AreaDetailDto> GetAreaDataFromDB()
        {
            try
            {
                List<AreaDetailDto> list = new List<AreaDetailDto>();
                // The query is enumerated inside the try, so database errors are caught and
                // produce null.
                var result = _areaRepository.GetAll();
                foreach (var item in result)
                {
                    list.Add(Mapper.Map<AreaDetailDto>(item));
                }
                _logService.WriteInformationLog(typeof(AreaService), "获取DB数据成功");

                return list;
            }
            catch (Exception)
            {
                _logService.WriteInformationLog(typeof(AreaService), "获取DB数据失败");

                return null;
            }
        }

        /// <summary>
        /// 反序列化为地区实体
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        private List<Tb_Area> DeserializeToLocality(string result)
        {
            var response = JsonHelper.JsonToEntity<CloudLocalityRegionModel>(result);
            List<Tb_Area> list = new List<Tb_Area>();
            // Only entries with status 1 are kept, and each becomes a new unsaved Tb_Area with
            // IsDefult false; a missing data or list throws, and GetAreaWebData catches it.
            foreach (var item in response.data.list.Where(p => p.status == 1))
            {
                list.Add(new Tb_Area
                {
                    Name = item.name,
                    Url = item.url,
                    CreateTime = DateTime.Now,
                    IsDefult = false,
                    RegionID = item.region_id
                });
            }
            return list;
        }

    }
}
