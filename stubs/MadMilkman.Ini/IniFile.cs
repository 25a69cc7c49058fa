// Stand-in for the MadMilkman.Ini library, which the NuGet registry here does not serve. It holds
// only the members that ManejoIni calls, and hands the reading and writing of the file to the
// ini-parser-netstandard package. Keys before any [section] form the global section.
using System;
using System.Collections.Generic;
using IniParser;
using IniParser.Model;

namespace MadMilkman.Ini
{
    public class IniOptions
    {
    }

    public class IniFile
    {
        public const string GlobalSectionName = "$Global$";

        private readonly IniSectionCollection sections = new IniSectionCollection();

        public IniFile(IniOptions options)
        {
        }

        public IniSectionCollection Sections
        {
            get { return sections; }
        }

        /// <summary>
        /// Replaces the sections with the file's: the global section first, then each [section].
        /// </summary>
        public void Load(string filePath)
        {
            IniData data = new FileIniDataParser().ReadFile(filePath);
            sections.Clear();
            sections.Add(leeSeccion(GlobalSectionName, data.Global));
            foreach (SectionData seccion in data.Sections)
                sections.Add(leeSeccion(seccion.SectionName, seccion.Keys));
        }

        public void Save(string filePath)
        {
            IniData data = new IniData();
            foreach (IniSection seccion in sections)
            {
                KeyDataCollection keys = data.Global;
                if (seccion.Name != GlobalSectionName)
                {
                    data.Sections.AddSection(seccion.Name);
                    keys = data.Sections[seccion.Name];
                }
                foreach (IniKey key in seccion.Keys)
                    keys.AddKey(key.Name, key.Value);
            }
            new FileIniDataParser().WriteFile(filePath, data);
        }

        private IniSection leeSeccion(string nombre, KeyDataCollection keys)
        {
            IniSection seccion = new IniSection(this, nombre);
            foreach (KeyData key in keys)
                seccion.Keys.Add(new IniKey(this, key.KeyName, key.Value));
            return seccion;
        }
    }

    public class IniSectionCollection : List<IniSection>
    {
    }

    public class IniSection
    {
        private readonly IniKeyCollection keys = new IniKeyCollection();

        public IniSection(IniFile parentFile, string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public IniKeyCollection Keys
        {
            get { return keys; }
        }
    }

    public class IniKeyCollection : List<IniKey>
    {
        /// <summary>
        /// Null when the section has no key of that name.
        /// </summary>
        public IniKey this[string name]
        {
            get { return Find(k => k.Name == name); }
        }
    }

    public class IniKey
    {
        public IniKey(IniFile parentFile, string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }
        public string Value { get; set; }
    }
}
