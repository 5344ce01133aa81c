namespace DraneVio.Services
{
    public interface IFileHelper
    {
        string GetInternalDirectory();
    }

    /// <summary>
    /// Cartella interna dell'app: la cartella personale
    /// </summary>
    public class FileHelper : IFileHelper
    {
        public string GetInternalDirectory() => System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
    }
}
