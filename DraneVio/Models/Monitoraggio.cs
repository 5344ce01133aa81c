namespace DraneVio.Models
{
    /// <summary>
    /// Il comando di un pulsante per la centralina: dispositivo e pulsante
    /// </summary>
    public class Monitoraggio
    {
        public int IdDispositivo { get; set; }
        public int IdPulsante { get; set; }
    }
}
