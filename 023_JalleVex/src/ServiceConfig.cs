/*
 * Holds the folder, read from service.config as XML, from which StartProcess launches
 * TeldazoServer.exe.
 */
namespace JalleVex
{
    public class ServiceConfig
    {
        public string FolderPath { get; set; }
    }
}
