namespace DraneVio.ViewModels
{
    /// <summary>
    /// Contesto della pagina dei telecomandi
    /// </summary>
    public class RemoteControls
    {
    }
}
