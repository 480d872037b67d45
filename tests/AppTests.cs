/*
 * Checks the application through the stubs: the continent and country each started row shows, how
 * picking a continent changes a row's country choices and cell, when Location raises
 * PropertyChanged, that an unknown continent gives no countries, and that an error thrown inside
 * App.Run comes out as one script line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DynamicComboBoxes_SL;
using Telerik.Windows.Controls;
using Xunit;

public class AppTests
{
    /// <summary>
    /// Starts a new App as Program does and finds the grid by the name its page gives it.
    /// </summary>
    static (App, RadGridView) Start()
    {
        var app = new App();
        app.Start();
        return (app, (RadGridView)app.RootVisual.FindName("RadGridView1"));
    }

    [Fact]
    public void StartedPageShowsEachLocationByName()
    {
        var (_, grid) = Start();
        Assert.Equal(new[] { "Europe/Italy", "Asia/China", "Afrika/Nigeria" },
            grid.ItemsSource.Cast<object>().Select(row => grid.Columns[0].GetCellText(row) + "/" + grid.Columns[1].GetCellText(row)));
    }

    [Fact]
    public void PickingAContinentRebuildsTheRowsCountryChoices()
    {
        var (_, grid) = Start();
        object row = grid.ItemsSource.Cast<object>().First();
        grid.Columns[1].Pick(row, "France");
        grid.Columns[0].Pick(row, "Asia");
        Assert.Equal(new[] { "China", "India", "Pakistan" }, grid.Columns[1].GetChoices(row));
        Assert.Equal("India", grid.Columns[1].GetCellText(row));
    }

    [Fact]
    public void ContinentIDAlwaysNotifiesAndCountryIDOnlyOnChange()
    {
        var location = new Location { ContinentID = 1 };
        var raised = new List<string>();
        location.PropertyChanged += (sender, e) => raised.Add(e.PropertyName);
        // ContinentID is set to the value it already holds, yet the expected list still has its
        // events; of the two CountryID sets, the list allows only one to notify.
        location.ContinentID = 1;
        location.CountryID = 0;
        location.CountryID = 2;
        Assert.Equal(new[] { "ContinentID", "Countries", "CountryID" }, raised);
    }

    [Fact]
    public void UnknownContinentGetsNoCountries()
    {
        Assert.Empty(new Location { ContinentID = 3 }.Countries);
    }

    [Fact]
    public void PageErrorReachesTheWebPageAsOneScriptError()
    {
        var (app, _) = Start();
        var page = new StringWriter();
        TextWriter console = Console.Error;
        Console.SetError(page);
        try
        {
            // The message holds double quotes, a backslash and a CR LF; the asserts below expect
            // say 'hi' \\ now\nthen, all on a single line.
            app.Run(() => throw new InvalidOperationException("say \"hi\" \\ now\r\nthen"));
        }
        finally
        {
            Console.SetError(console);
        }
        string line = Assert.Single(page.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
        Assert.StartsWith(@"throw new Error(""Unhandled Error in Silverlight Application say 'hi' \\ now\nthen", line);
        Assert.EndsWith("\");", line);
    }
}
