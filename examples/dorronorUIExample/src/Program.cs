/*
 * Builds a demonstration window in which two combo boxes narrow a runway grid, first by country
 * and then by airport, through an SzDataSelector, and a label shows the selected runway's
 * reference point. Message formats are registered first, then the runway list and the two empty
 * criterion lists are handed to the selector and bound to the controls, so the selector and the
 * controls share the same list objects. User selections in the combo boxes call the selector's
 * filter, and grid selection changes refresh the runway label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using dorronor.UI;
using dorronor.Utils;

namespace dorronor.UIExample
{
    /// <summary>
    /// Example of the control library: an SzDataSelector filtering runways by country and
    /// airport, and the runway chosen shown as an SzRefPointRunway, beside a plain SzRefPoint.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// A runway as a selectable item: criterion 1 is the country, criterion 2 the airport.
        /// </summary>
        class Runway : SzISelectable
        {
            /// <summary>
            /// Only the country is stored here; the airport code and runway id live in RefPoint and
            /// are read back through it.
            /// </summary>
            public Runway(string pCountry, string pIcao, string pRunwayId, double pLatitude, double pLongitude, int pAltitudeInFt, double pHeading)
            {
                Country = pCountry;
                RefPoint = new SzRefPointRunway(pLatitude, pLongitude, pAltitudeInFt, pHeading, pIcao, pRunwayId);
            }

            public string Country { get; private set; }
            public string Icao { get { return RefPoint.Icao; } }
            public string RunwayId { get { return RefPoint.RunwayId; } }
            /// <summary>
            /// Browsable(false) keeps these members out of the grid's automatically generated
            /// columns, so the columns shown are Country, Icao and RunwayId.
            /// </summary>
            [Browsable(false)]
            public SzRefPointRunway RefPoint { get; private set; }

            /// <summary>
            /// Each of these four properties returns one fixed text for strAllCrit1 and
            /// strAllCrit2, or the country and the airport code for selCrit1 and selCrit2.
            /// </summary>
            [Browsable(false)]
            public string strAllCrit1 { get { return "(all countries)"; } }
            [Browsable(false)]
            public string strAllCrit2 { get { return "(all airports)"; } }
            [Browsable(false)]
            public string selCrit1 { get { return Country; } }
            [Browsable(false)]
            public string selCrit2 { get { return Icao; } }
        }

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // These formats are registered before any reference point is created or its
            // DisplayText is read.
            MsgMgr.addMsgManually("970RefPoint", "{0} {1}  {2} ft ({3} m)  heading {4}");
            MsgMgr.addMsgManually("970RefPointToolTip", "lat {0}, lon {1}");
            MsgMgr.addMsgManually("970RefPointRunway", "{5} {6}: {0} {1}  {2} ft ({3} m)  heading {4}");
            MsgMgr.addMsgManually("970RefPointRunwayToolTip", "{5} {6}: lat {0}, lon {1}");

            SzBindingList<Runway> runways = new SzBindingList<Runway>();
            runways.Add(new Runway("Germany", "EDDF", "25C", 50.0450, 8.5870, 364, 249.0));
            runways.Add(new Runway("Germany", "EDDF", "07C", 50.0328, 8.5347, 328, 69.0));
            runways.Add(new Runway("Germany", "EDDM", "26R", 48.3644, 11.8055, 1487, 263.0));
            runways.Add(new Runway("Switzerland", "LSZH", "16", 47.4748, 8.5367, 1390, 155.0));
            runways.Add(new Runway("USA", "KSEA", "16L", 47.4638, -122.3079, 432, 163.0));
            // Both lists start empty and are not filled in this method.
            BindingList<string> countries = new BindingList<string>();
            BindingList<string> airports = new BindingList<string>();
            SzDataSelector<Runway> selector = new SzDataSelector<Runway>(runways, countries, airports);

            Form form = new Form();
            form.Text = "dorronorUI example";
            form.ClientSize = new Size(640, 300);
            SzComboBox comboCountry = new SzComboBox();
            comboCountry.DropDownStyle = ComboBoxStyle.DropDownList;
            comboCountry.SetBounds(10, 10, 200, 24);
            comboCountry.DataSource = countries;
            SzComboBox comboAirport = new SzComboBox();
            comboAirport.DropDownStyle = ComboBoxStyle.DropDownList;
            comboAirport.SetBounds(220, 10, 200, 24);
            comboAirport.DataSource = airports;
            SzDataGridView grid = new SzDataGridView();
            grid.SetBounds(10, 44, 620, 150);
            grid.DataSource = runways;
            SzLabel labelRunway = new SzLabel();
            labelRunway.SetBounds(10, 204, 620, 40);
            SzLabel labelCentre = new SzLabel();
            labelCentre.SetBounds(10, 250, 620, 40);
            SzRefPoint centre = new SzRefPoint(50.0379, 8.5622, 111.0, 0.0);
            labelCentre.Text = "Airport reference point: " + centre.DisplayText;
            form.Controls.AddRange(new Control[] { comboCountry, comboAirport, grid, labelRunway, labelCentre });

            // SelectionChangeCommitted fires only on a user's choice, not when code sets the
            // selection, so only the country criterion is passed here.
            comboCountry.SelectionChangeCommitted += (s, e) => selector.filterList((string)comboCountry.SelectedItem);
            // The current country is passed along with the airport, so both criteria are applied
            // together.
            comboAirport.SelectionChangeCommitted += (s, e) => selector.filterList((string)comboCountry.SelectedItem, (string)comboAirport.SelectedItem);
            grid.SelectionChanged += (s, e) =>
            {
                // CurrentRow is null when no row is current, for example after a filter leaves the
                // grid empty, and the label is then cleared.
                Runway r = grid.CurrentRow == null ? null : grid.CurrentRow.DataBoundItem as Runway;
                labelRunway.Text = r == null ? string.Empty : "Runway: " + r.RefPoint.DisplayText;
            };
            // Application.Run blocks until the form is closed.
            Application.Run(form);
        }
    }
}
