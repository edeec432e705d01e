namespace UpdateClient
{
    /// <summary>
    /// A downloaded update pack: a zip file whose entries are laid over the installation folder.
    /// </summary>
    public class SoftwarePack
    {
        public SoftwarePack(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }
    }
}
