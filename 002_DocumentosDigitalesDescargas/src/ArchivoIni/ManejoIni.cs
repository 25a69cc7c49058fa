using System;
using MadMilkman.Ini;
using System.IO;
using LibUtilidades.ObjectsData;

namespace DocumentosDigitalesDescargas.ArchivoIni
{
    class ManejoIni
    {
        /// <summary>
        /// The settings file is DDW.ini in the current user's roaming application data folder, so
        /// each Windows user keeps separate settings.
        /// </summary>
        private string nombreIni = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DDW.ini");

        public bool existeIni()
        {
            Console.WriteLine("nombreIni->"+nombreIni);
            if (File.Exists(nombreIni))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the first section, which is the global section that crearIni writes. Host, Puerto
        /// and PathDescarga must be present. A missing UtlizarDLL is read as "false" and a missing
        /// VelocidadDescarga as "10".
        /// </summary>
        public DataControl leerIni()
        {
            IniOptions options = new IniOptions();
            IniFile inifile = new IniFile(options);

            inifile.Load(nombreIni);
            
            IniSection section01 = inifile.Sections[0];
            return new DataControl(section01.Keys["Host"].Value, section01.Keys["Puerto"].Value, section01.Keys["PathDescarga"].Value, section01.Keys["UtlizarDLL"] == null ? "false" : section01.Keys["UtlizarDLL"].Value, section01.Keys["VelocidadDescarga"] == null? "10" : section01.Keys["VelocidadDescarga"].Value);
        }

        /// <summary>
        /// Saving replaces the whole file with these five keys, so any other keys in it are lost.
        /// </summary>
        public void crearIni(DataControl datos)
        {
            IniFile inifile = new IniFile(new IniOptions());

            IniSection section01 = new IniSection(inifile, IniFile.GlobalSectionName);
            inifile.Sections.Add(section01);
            section01.Keys.Add(new IniKey(inifile, "Host", datos.Host));
            section01.Keys.Add(new IniKey(inifile, "Puerto", datos.Puerto));
            section01.Keys.Add(new IniKey(inifile, "PathDescarga", datos.PathDescarga));
            section01.Keys.Add(new IniKey(inifile, "UtlizarDLL", "" + datos.UtlizarDLL));
            section01.Keys.Add(new IniKey(inifile, "VelocidadDescarga", "" + datos.VelocidadDescarga));

            inifile.Save(nombreIni);
            
        }
        
    }
}
