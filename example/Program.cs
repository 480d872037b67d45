// Does the Silverlight plug-in's part: starts the application, prints its page's grid, picks each
// ROW COLUMN CHOICE triple of the arguments in turn, printing the grid after each, and ends the application.
using System;
using System.Linq;
using DynamicComboBoxes_SL;
using Telerik.Windows.Controls;

var app = new App();
app.Start();
var grid = (RadGridView)app.RootVisual.FindName("RadGridView1");
Print();
for (int i = 0; i + 2 < args.Length; i += 3)
{
    app.Run(() => grid.Columns.First(column => column.Header == args[i + 1])
        .Pick(grid.ItemsSource.Cast<object>().ElementAt(int.Parse(args[i]) - 1), args[i + 2]));
    Print();
}
app.Stop();

void Print()
{
    int number = 0;
    foreach (object row in grid.ItemsSource)
        Console.WriteLine(++number + ". " + string.Join("  ", grid.Columns.Select(column =>
            $"{column.Header}: {column.GetCellText(row)} ({string.Join(", ", column.GetChoices(row))})")));
    Console.WriteLine();
}
