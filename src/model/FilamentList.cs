/*
 * The plastics the slicer dialogs offer, kept between runs in the registry under the program's
 * key (SOFTWARE\Renvera 3D\Filaments): one value per plastic, named by the plastic, holding its
 * type and numbers separated by ';'. On the first start, when that key does not exist yet, the
 * list starts with PLA and ABS and saves them. The plastics are kept sorted by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Win32;
using BrisaRo.view;

namespace BrisaRo.model
{
    public class FilamentList : IEnumerable<Filament>
    {
        private const string keyName = @"SOFTWARE\Renvera 3D\Filaments";
        private List<Filament> list = new List<Filament>();

        public FilamentList()
        {
            RegistryKey key = Registry.CurrentUser.OpenSubKey(keyName);
            if (key == null)
            {
                list.Add(new Filament { Name = "ABS", FType = FilamentType.ftABS, ExtrTemp0 = 240, ExtrTemp1 = 235, BedTemp0 = 100, BedTemp1 = 95, Price = 1300 });
                list.Add(new Filament { Name = "PLA", FType = FilamentType.ftPLA, ExtrTemp0 = 210, ExtrTemp1 = 205, BedTemp0 = 60, BedTemp1 = 55, Price = 1500 });
                Save();
                return;
            }
            using (key)
                foreach (string name in key.GetValueNames())
                {
                    string[] v = key.GetValue(name, "").ToString().Split(';');
                    // A value that does not read as a plastic is left out.
                    try
                    {
                        list.Add(new Filament
                        {
                            Name = name, FType = (FilamentType)int.Parse(v[0]),
                            ExtrTemp0 = int.Parse(v[1]), ExtrTemp1 = int.Parse(v[2]), BedTemp0 = int.Parse(v[3]), BedTemp1 = int.Parse(v[4]),
                            FlowRate = float.Parse(v[5], CultureInfo.InvariantCulture), Price = float.Parse(v[6], CultureInfo.InvariantCulture),
                            PressureCompensation = float.Parse(v[7], CultureInfo.InvariantCulture)
                        });
                    }
                    catch (Exception) { }
                }
            Sort();
        }

        /// <summary>
        /// The plastic of that name; for a name the list does not hold, a plastic of type ftNone,
        /// which the slicer dialogs refuse.
        /// </summary>
        public Filament GetFilament(string name)
        {
            return list.Find(f => f.Name == name) ?? new Filament { Name = name };
        }

        public void Add(Filament f)
        {
            list.Add(f);
            Sort();
        }

        public void Remove(Filament f)
        {
            list.Remove(f);
        }

        /// <summary>
        /// Writes the whole list over the one kept in the registry.
        /// </summary>
        public void Save()
        {
            Sort();
            Registry.CurrentUser.DeleteSubKeyTree(keyName, false);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(keyName))
                foreach (Filament f in list)
                    key.SetValue(f.Name, string.Format(CultureInfo.InvariantCulture, "{0};{1};{2};{3};{4};{5};{6};{7}", (int)f.FType,
                        f.ExtrTemp0, f.ExtrTemp1, f.BedTemp0, f.BedTemp1, f.FlowRate, f.Price, f.PressureCompensation));
        }

        private void Sort()
        {
            list.Sort((a, b) => string.Compare(a.Name, b.Name, StringComparison.CurrentCulture));
        }

        public IEnumerator<Filament> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }
}
