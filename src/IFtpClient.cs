/*
 * Declares the remote file operations that consumers rely on: upload, download, delete, rename,
 * directory management and listing. It holds no implementation.
 */
using System.Collections.Generic;

namespace Xbp2NetService
{
    public interface IFtpClient
    {
        void Download(string remoteFile, string localFile);

        void Upload(string remoteFile, string localFile);

        void DeleteFile(string file);

        void RemoveDirectory(string directory);

        void Rename(string currentFileNameAndPath, string newFileName);

        void CreateDirectory(string newDirectory);

        IList<string> List(string directory);
    }
}
