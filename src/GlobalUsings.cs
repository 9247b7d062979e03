// Code that names IDUtils' namespaces relatively (Genel.SirketBilgileri, Hata.YKHata) resolves through these aliases.
global using Genel = IDUtils.Genel;
global using Hata = IDUtils.Hata;
