/*
 * Saves a DataControl as five keys in DDW.ini, in the user's roaming application-data folder, and
 * reads it back. existeIni can be checked before leerIni, which loads the file without checking
 * that it exists. crearIni writes the keys to the global section, and leerIni reads them from the
 * first section.
 */
using System;
using MadMilkman.Ini;
using System.IO;
using LibUtilidades.ObjectsData;

namespace DocumentosDigitalesDescargas.ArchivoIni
{
    class ManejoIni
    {
        /// <summary>
        /// Set once per user; all three methods use this one path.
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

        public DataControl leerIni()
        {
            IniOptions options = new IniOptions();
            IniFile inifile = new IniFile(options);

            inifile.Load(nombreIni);
            
            // Only the first section is read, which is where crearIni puts the keys.
            IniSection seccionGlobal = inifile.Sections[0];
            // Host, Puerto and PathDescarga are expected to be present; a missing UtlizarDLL
            // becomes "false" and a missing VelocidadDescarga becomes "10".
            return new DataControl(seccionGlobal.Keys["Host"].Value, seccionGlobal.Keys["Puerto"].Value, seccionGlobal.Keys["PathDescarga"].Value, seccionGlobal.Keys["UtlizarDLL"] == null ? "false" : seccionGlobal.Keys["UtlizarDLL"].Value, seccionGlobal.Keys["VelocidadDescarga"] == null? "10" : seccionGlobal.Keys["VelocidadDescarga"].Value);
        }

        public void crearIni(DataControl datos)
        {
            IniFile inifile = new IniFile(new IniOptions());

            IniSection seccionGlobal = new IniSection(inifile, IniFile.GlobalSectionName);
            inifile.Sections.Add(seccionGlobal);
            seccionGlobal.Keys.Add(new IniKey(inifile, "Host", datos.Host));
            seccionGlobal.Keys.Add(new IniKey(inifile, "Puerto", datos.Puerto));
            seccionGlobal.Keys.Add(new IniKey(inifile, "PathDescarga", datos.PathDescarga));
            // Concatenating with "" stores the value in its string form, which leerIni then hands
            // back as text.
            seccionGlobal.Keys.Add(new IniKey(inifile, "UtlizarDLL", "" + datos.UtlizarDLL));
            seccionGlobal.Keys.Add(new IniKey(inifile, "VelocidadDescarga", "" + datos.VelocidadDescarga));

            inifile.Save(nombreIni);
            
        }
        
    }
}
