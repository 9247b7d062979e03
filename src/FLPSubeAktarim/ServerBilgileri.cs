namespace FLPSubeAktarim
{
    /// <summary>
    /// This machine's own SQL Server login, as a KendiServerim row gives it: the instance name, the
    /// host, the SQL login and its password. The transfer builds its connection strings from these.
    /// </summary>
    public class ServerBilgileri
    {
        public string _ServerAdi { get; set; } = "";
        public string _ServerIP { get; set; } = "";
        public string _ServerSifre { get; set; } = "";
        public string _ServerKulAdi { get; set; } = "";
    }
}
