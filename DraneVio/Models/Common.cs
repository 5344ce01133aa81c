namespace DraneVio.Models
{
    /// <summary>
    /// Prepara l'indirizzo della centralina, dalle impostazioni, per l'invio dei comandi
    /// </summary>
    public class Common
    {
        public static string UrlCentralina { get; private set; }

        public void init()
        {
            var config = new ConfigUtility();
            UrlCentralina = $"http://{config.IP}:{config.PortaConfig}/";
        }
    }
}
