/*
 * Wraps update details from either of two service response types into one UpdateInformation, which
 * holds the application name, a file list and a four-part Version. It also keeps a list of
 * downloaded file names that starts empty.
 */
using MainService;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Logistik.Models
{
    public class UpdateModel
    {
        /// <summary>
        /// Starts empty in both constructors. Files returns this same list, so callers add names to
        /// it in place.
        /// </summary>
        List<string> filesdownloaded;
        UpdateInformation updateinfo;

        public UpdateModel(TUpdateInformation update)
        {
            updateinfo = new UpdateInformation(update);
            filesdownloaded = new List<string>();
        }

        public UpdateModel(GetUpdateInformationResponse update)
        {
            updateinfo = new UpdateInformation(update);
            filesdownloaded = new List<string>();
        }

        public UpdateInformation UpdateInfo
        {
            get { return updateinfo; }
        }

        public List<string> Files
        {
            get { return filesdownloaded; }
        }
    }

    public class UpdateInformation
    {
        public UpdateInformation(GetUpdateInformationResponse update)
        {
            this.Application = update.Application;
            // Copies each response file into an UpdateFile. If the response's file list is null,
            // Select throws ArgumentNullException.
            this.Files = update.Files.Select(q => new UpdateFile() { Description = q.Description, Filename = q.Filename, Size = q.Size }).ToList();
            // Builds a System.Version from four parts. The Version constructor throws if any part
            // is negative.
            this.Version = new Version(update.Version.Major, update.Version.Minor, update.Version.Build, update.Version.Revision);
        }

        public UpdateInformation(TUpdateInformation update)
        {
            this.Application = update.application;
            this.Files = update.files.Select(q => new UpdateFile() { Description = q.description, Filename = q.filename, Size = q.size }).ToList();
            this.Version = new Version(update.version.major, update.version.minor, update.version.build, update.version.revision);
        }

        public string Application { get; private set; }
        internal List<UpdateFile> Files { get; private set; }
        public Version Version { get; private set; }
    }

    internal class UpdateFile
    {
        public UpdateFile() { }

        public string Description { get; internal set; }
        public string Filename { get; internal set; }
        public long Size { get; internal set; }
    }
}
