/*
 * Splits comma-separated text into grid[column, row], one row a non-empty line. Utils.LoadPlanets
 * takes GetUpperBound(1) - 1 rows, so the grid closes with two empty rows.
 */
using System.Collections.Generic;

public class CSVReader {
    public static string[,] SplitCsvGrid(string csvText) {
        List<string[]> rows = new List<string[]>();
        int width = 0;
        foreach(string line in csvText.Split('\n')) {
            if(line.Trim().Length == 0) {
                continue;
            }
            string[] row = line.TrimEnd('\r').Split(',');
            rows.Add(row);
            width = System.Math.Max(width, row.Length);
        }
        string[,] grid = new string[width, rows.Count + 2];
        for(int y = 0; y < rows.Count; y++) {
            for(int x = 0; x < rows[y].Length; x++) {
                grid[x, y] = rows[y][x];
            }
        }
        return grid;
    }
}
