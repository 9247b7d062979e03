// The pieces name the shared namespaces relative to IDUtils (Genel.SirketBilgileri, Hata.YKHata).
global using Genel = IDUtils.Genel;
global using Hata = IDUtils.Hata;
