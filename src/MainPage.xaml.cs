/*
 * Shows a grid of locations in which each row picks a continent from one shared list and a country
 * from a list that depends on that continent. Setting a Location's ContinentID rebuilds that
 * location's own Countries list and raises change notifications for both properties, so bindings
 * to Countries can refresh. The page fills the grid with three sample locations and hands the
 * continent list to the first column.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace DynamicComboBoxes_SL
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {           
            InitializeComponent();
            // On the next line, the cast requires the first column to be a GridViewComboBoxColumn,
            // or an InvalidCastException is thrown.
            this.RadGridView1.ItemsSource = GetLocations();
            ((GridViewComboBoxColumn)this.RadGridView1.Columns[0]).ItemsSource = GetContinents();
        }

        List<Continent> GetContinents()
        {
            List<Continent> continents = new List<Continent>();
            continents.Add(new Continent { ID = 0, Name = "Europe" });
            continents.Add(new Continent { ID = 1, Name = "Asia" });
            continents.Add(new Continent { ID = 2, Name = "Afrika" });

            return continents;
        }

        List<Location> GetLocations()
        {
            List<Location> locations = new List<Location>();
            // The object initializer runs the ContinentID setter, so each location already holds
            // its Countries list; for example, ContinentID 1 yields China, India and Pakistan.
            locations.Add(new Location { ContinentID = 0, CountryID = 0 });
            locations.Add(new Location { ContinentID = 1, CountryID = 0 });
            locations.Add(new Location { ContinentID = 2, CountryID = 0 });

            return locations;
        }
    }

    public class Country
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }

    public class Continent
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }

    public class Location : INotifyPropertyChanged
    {
        #region fields

        int continentID;
        int countryID;
        /// <summary>
        /// Stays null until ContinentID or Countries is set, then is replaced wholesale rather than
        /// edited.
        /// </summary>
        List<Country> countries;

        #endregion

        #region properties

        public int ContinentID
        {
            get { return continentID; }
            // Unlike CountryID, this setter raises both notifications and rebuilds the list even
            // when the value is unchanged. CountryID keeps its value, so it then refers to the
            // same position, 0 to 2, in the new continent's countries.
            set
            {
                continentID = value;
                OnPropertyChanged("ContinentID");
                this.countries = GetCountriesForContinent(value);
                OnPropertyChanged("Countries");
            }
        }

        /// <summary>
        /// Any ID other than 0, 1 or 2 returns an empty list rather than null.
        /// </summary>
        List<Country> GetCountriesForContinent(int continentID)
        {
            List<Country> countriesForContinent = new List<Country>();

            // In a real application you would are going to query your database to retrieve the countries for the specified continent.

            if (continentID == 0)
            {
                countriesForContinent.Add(new Country { ID = 0, Name = "Italy" });
                countriesForContinent.Add(new Country { ID = 1, Name = "France" });
                countriesForContinent.Add(new Country { ID = 2, Name = "Germany" });
            }
            else if (continentID == 1)
            {
                countriesForContinent.Add(new Country { ID = 0, Name = "China" });
                countriesForContinent.Add(new Country { ID = 1, Name = "India" });
                countriesForContinent.Add(new Country { ID = 2, Name = "Pakistan" });
            }
            else if (continentID == 2)
            {
                countriesForContinent.Add(new Country { ID = 0, Name = "Nigeria" });
                countriesForContinent.Add(new Country { ID = 1, Name = "Egypt" });
                countriesForContinent.Add(new Country { ID = 2, Name = "South Africa" });
            }

            return countriesForContinent;
        }

        public int CountryID
        {
            get { return countryID; }
            set
            {
                // Skips the notification when the value is unchanged.
                if (this.countryID != value)
                {
                    countryID = value;
                    OnPropertyChanged("CountryID");
                }
            }
        }

        public List<Country> Countries
        {
            get { return countries; }
            set
            {
                // Raises the notification on every assignment, including the same list or null.
                this.countries = value; OnPropertyChanged("Countries");
            }
        }

        #endregion

        void OnPropertyChanged(string property)
        {
            // The event is null when nothing is subscribed, so raising it unchecked would throw.
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

    }
}
