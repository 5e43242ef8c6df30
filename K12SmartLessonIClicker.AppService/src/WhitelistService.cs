/*
 * Keeps one whitelist text in the Tb_Whitelist table. Reads and writes both use the first row with
 * a non-negative Id, so in effect there is a single record. GetContent returns its text or an
 * empty string. SetContent updates that row or creates it, then commits.
 */
using K12SmartLessonIClicker.Data.Platform;
using K12SmartLessonIClicker.EntityFramework.Entities;
using System;
using System.Linq;

namespace K12SmartLessonIClicker.AppService
{
    public class WhitelistService : IWhitelistService
    {
        private readonly IUnitOfWork _unitOfWork;
        private readonly ILogService _logService;
        private readonly Repository<Tb_Whitelist> _whitelistRepository;
        public WhitelistService(IUnitOfWork unitOfWork , ILogService logService)
        {
            _unitOfWork = unitOfWork;
            _logService = logService;
            _whitelistRepository = unitOfWork.Repository<Tb_Whitelist>();
        }
        public string GetContent()
        {
            try
            {
                // Id >= 0 matches any ordinary row, so this just picks the first one.
                var entity = _whitelistRepository.First(p=>p.Id >= 0);
                if(entity != null)
                {
                    // A stored null Content is returned as null; only a missing row or an error
                    // gives the empty string.
                    return entity.Content;
                }
            }
            catch (Exception e)
            {
                _logService.WriteErrorLog(typeof(WhitelistService), e);
            }
            return string.Empty;
        }

        /// <summary>
        /// Upsert: an existing row gets new content and UpdateTime, otherwise a row is added with
        /// both timestamps set. Errors, including a failed commit, are logged and not rethrown, so
        /// the caller cannot tell whether the save worked.
        /// </summary>
        public void SetContent(string content)
        {
            try
            {
                var entity = _whitelistRepository.First(p => p.Id >= 0);
                if (entity != null)
                {
                    entity.Content = content;
                    entity.UpdateTime = DateTime.Now;
                    _whitelistRepository.Update(entity);
                }else
                {
                    _whitelistRepository.Add(new Tb_Whitelist { Content = content , CreateTime = DateTime.Now, UpdateTime = DateTime.Now });
                }
                _unitOfWork.Commit();
            }
            catch (Exception e)
            {
                _logService.WriteErrorLog(typeof(WhitelistService), e);
            }
        }
    }
}
