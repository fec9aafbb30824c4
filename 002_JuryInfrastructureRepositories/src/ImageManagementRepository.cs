/*
 * Stores the current user and an image service endpoint through Init, and reads and writes image
 * files directly on the file system by path. GetFile returns null for a blank path or a file that
 * does not exist. SaveFile joins the share and file strings with no separator, then writes the
 * bytes.
 */
using Jury.Infrastructure.DBContext;
using Jury.Domain.UnitofWork;
using System;
using Jury.Domain.Repositories;
using Jury.Domain.Entities;
using static Jury.Domain.Entities.Setting;
using Newtonsoft.Json;
using System.IO;


namespace Jury.Infrastructure.Repositories
{
    public class ImageManagementRepository : IImageManagementRepository
    {
        IDBContext _dbContext;

        long _loggedinUserId;

        string _imageservice_endpoint_address = "";

        public ImageManagementRepository(IDBContext dbContext)
        {
            _dbContext = dbContext;
         }

        public IUnitofWork UnitofWork
        {
            get
            {
                return _dbContext;
            }
        }

        public void Init(long loggedinUserId,string serviceEndPoint)
        {
            _loggedinUserId = loggedinUserId;

            _imageservice_endpoint_address = serviceEndPoint;
        }

        public byte[] GetFile(string file)
        {
            // A null, empty or whitespace-only path returns null without touching the disk.
            if ((file ?? "").Trim() == "")
                return null;

            if (System.IO.File.Exists(file))
                return System.IO.File.ReadAllBytes(file);

            return null;
        }

        public void SaveFile(string share,string file, byte[] ba)
        {
            // The share and file are joined as plain text, so share must already end with a
            // directory separator. For example, a share of "a" and a file of "b.jpg" give
            // "ab.jpg".
            var fi = new System.IO.FileInfo(share + file);

            // The target directory is created even when ba is null and no file is written.
            if (!fi.Directory.Exists)
                System.IO.Directory.CreateDirectory(fi.DirectoryName);

            if (ba != null)
                System.IO.File.WriteAllBytes(share + file, ba);
        }
    }
}
