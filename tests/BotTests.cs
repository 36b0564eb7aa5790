using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace dalsalia.Tests
{
    // Runs the built bot the way the game server does: input.txt in a new folder, then
    // `dotnet dalsalia.dll` with that folder as working directory.
    public class BotTests
    {
        // A new folder with input.txt: player at (x, y) with score 0, a 27x27 board of 0 with a
        // border of -1, and cells given as triples x, y, value.
        static string Board(int x, int y, int cycle, string message, params int[] cells)
        {
            int[,] board = new int[27, 27];
            for (int i = 0; i < 27; i++)
            {
                board[0, i] = board[26, i] = board[i, 0] = board[i, 26] = -1;
            }
            for (int c = 0; c < cells.Length; c += 3)
            {
                board[cells[c + 1], cells[c]] = cells[c + 2];
            }
            string text = x + " " + y + " 0\n25 25 0\n" + cycle + "\n" + message + "\n";
            for (int i = 0; i < 27; i++)
            {
                for (int j = 0; j < 27; j++)
                {
                    text += board[i, j] + (j == 26 ? "\n" : " ");
                }
            }
            string folder = Directory.CreateTempSubdirectory("dalsalia").FullName;
            File.WriteAllText(Path.Combine(folder, "input.txt"), text);
            return folder;
        }

        static string Run(string folder)
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "dalsalia.dll"))
            {
                WorkingDirectory = folder,
                RedirectStandardOutput = true
            };
            using Process bot = Process.Start(start);
            string output = bot.StandardOutput.ReadToEnd();
            bot.WaitForExit();
            return output;
        }

        [Fact]
        public void NeighbouringFiveIsTakenAndStateWrittenBack()
        {
            string folder = Board(13, 13, 0, "null", 14, 13, 5);
            Assert.Equal("right\n0 null", Run(folder));
            string[] state = File.ReadAllLines(Path.Combine(folder, "input.txt"));
            Assert.Equal("14 13 5", state[0]);
            Assert.Equal("1", state[2]);
            Assert.Equal("0 null", state[3]);
            Assert.Equal("0", state[4 + 13].Split()[14]);
        }

        [Fact]
        public void BoardIsSearchedForNearestFive()
        {
            string folder = Board(13, 13, 5, "0 null", 13, 5, 5, 3, 20, 1);
            Assert.Equal("up\n3 null", Run(folder));
        }

        [Fact]
        public void WallIsSidesteppedAndPlanFollowed()
        {
            string folder = Board(7, 3, 5, "0 null", 8, 2, -1, 8, 3, -1, 8, 4, -1, 8, 5, -1, 12, 3, 5);
            Assert.Equal("up\n3 3 0", Run(folder));
            Assert.Equal("up\n3 0", Run(folder));
            Assert.Equal("right\n0 null", Run(folder));
        }

        // Hits in a ring's left column count at pickTarget like every other hit.
        [Theory]
        [InlineData(new[] { 15, 15, 5, 11, 12, 5 })]
        [InlineData(new[] { 11, 11, 5, 15, 15, 5, 11, 14, 5 })]
        public void SearchSeesLeftColumnHits(int[] cells)
        {
            string folder = Board(13, 13, 5, "0 null", cells);
            Assert.Equal("left\n1 null", Run(folder));
        }

        // For a diagonal neighbour, -2 and -1 on the two cells beside it on the player's side flip
        // the axis toward the -2.
        [Theory]
        [InlineData(new[] { 14, 12, 5, 13, 12, -2, 14, 13, -1 }, "up\n3 null")]
        [InlineData(new[] { 12, 12, 5, 13, 12, -2, 12, 13, -1 }, "up\n3 null")]
        [InlineData(new[] { 12, 14, 5, 13, 14, -2, 12, 13, -1 }, "down\n2 null")]
        public void DiagonalNeighbourCrossesMinusTwo(int[] cells, string expected)
        {
            string folder = Board(13, 13, 0, "null", cells);
            Assert.Equal(expected, Run(folder));
        }

        [Fact]
        public void ShortStateFileGoesToErrorTxt()
        {
            string folder = Directory.CreateTempSubdirectory("dalsalia").FullName;
            File.WriteAllText(Path.Combine(folder, "input.txt"), "13 13 0\n25 25 0\n0\nnull\n");
            Assert.Equal("", Run(folder));
            Assert.Equal(new IndexOutOfRangeException().Message, File.ReadAllText(Path.Combine(folder, "Error.txt")));
        }
    }
}
