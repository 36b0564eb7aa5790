/*
 * Runs one turn of a grid game bot: Main reads the whole state from input.txt, play chooses a
 * direction, and changes applies it and writes the updated state back to the same file, so each
 * process run advances one cycle. The state is a player position and score, an enemy line passed
 * through unchanged, a cycle counter, a message line and a 27 by 27 grid of cell values, all kept
 * in shared static fields. play takes a high-valued neighbour when there is one; otherwise goal
 * searches outward in square rings for the best value. wall then replaces any move into a negative
 * cell with a sidestep, and the remaining steps of that sidestep are stored in the message line.
 * The message line is the only memory between runs: it holds the move just made followed by the
 * steps still planned, or "null" when none are. Direction codes are 0 right, 1 left, 2 down and 3
 * up throughout.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace dalsalia
{
    class Program
    {
        /// <summary>
        /// Player column. The grid is indexed p[row, column], so this is the second index and
        /// playerY is the first.
        /// </summary>
        static int playerX;
        static int playerY;
        /// <summary>
        /// Accumulates the value of each cell the player ends a turn on; the adding is done in
        /// changes.
        /// </summary>
        static int playerScore;
        /// <summary>
        /// Enemy position and score are read from line two and written back unchanged; no decision
        /// in this code uses them.
        /// </summary>
        static int enemyX;
        static int enemyY;
        static int enemyScore;
        /// <summary>
        /// Turn counter from line three. It is incremented once per run in changes, and while it is
        /// below 2 play ignores any plan stored in msg.
        /// </summary>
        static int cycle;
        /// <summary>
        /// Message line from line four. It holds the move made last run followed by the planned
        /// steps still pending, such as "2 2 0", or a move followed by "null" when nothing is
        /// planned.
        /// </summary>
        static string msg;
        /// <summary>
        /// Grid of cell values indexed [row, column]. A -1 cell is never entered. A -2 cell is
        /// negative, but wall lets a move go through it. The values 5, 2 and 1 are searched for in
        /// that falling order, and a cell the player lands on is reset to 0.
        /// </summary>
        static int[,] p = new int[27, 27];
        static Random random = new Random();
        /// <summary>
        /// Index into fX and fY of the target picked by goal. goal resets it to 0 for the first
        /// candidate, and nearest uses its own local of the same name.
        /// </summary>
        static int best = 0;
        /// <summary>
        /// Candidate target columns and rows collected by goal for the current ring. k in goal
        /// counts the filled entries, and the arrays hold at most 27.
        /// </summary>
        static int[] fX = new int[27];
        static int[] fY = new int[27];
        /// <summary>
        /// Chosen direction code. It is set by play, bestOfaround, goal, wall and beforeWall, and
        /// read by changes to move the player.
        /// </summary>
        static int move;
        /// <summary>
        /// Steps to follow after this turn's move, space separated, or "null". It is printed after
        /// the move code and stored by changes as the rest of msg.
        /// </summary>
        static string nextMsg = "null";

        static void inputs()
        {
            // Expects at least 31 lines: player, enemy, cycle, message, then 27 grid rows of 27
            // values. A short file or a non-integer token throws, and Main writes the exception
            // message to Error.txt.
            string[] lines = File.ReadAllLines("input.txt");
            // Split() with no arguments splits on whitespace, so each line is "x y score" with
            // single spaces between values; a doubled space yields an empty token that int.Parse
            // rejects.
            string[] player = lines[0].Split();
            playerX = int.Parse(player[0]);
            playerY = int.Parse(player[1]);
            playerScore = int.Parse(player[2]);
            string[] enemy = lines[1].Split();
            enemyX = int.Parse(enemy[0]);
            enemyY = int.Parse(enemy[1]);
            enemyScore = int.Parse(enemy[2]);
            cycle = int.Parse(lines[2]);
            // msg is kept as raw text, including a trailing "null" or a list of planned step
            // codes.
            msg = lines[3];

            // File line i holds grid row i - 4, so p[row, column] matches the order in which
            // changes writes the rows back.
            for (int i = 4; i < 27 + 4; i++)
            {
                string[] map = lines[i].Split();
                for (int j = 0; j < 27; j++)
                {
                    p[i - 4, j] = int.Parse(map[j]);
                }
            }
        }
        /// <summary>
        /// Sets move to step from the player toward the cell (bestX, bestY). play passes one of the
        /// eight neighbours, so in the diagonal cases the two cells compared are the ones the
        /// player could step onto first. If the target is the player's own cell, no case matches
        /// and the move is random.
        /// </summary>
        static void bestOfaround(int bestX, int bestY)
        {
            if (bestX > playerX && bestY == playerY) move = 0;
            else if (bestX < playerX && bestY == playerY) move = 1;
            else if (bestX == playerX && bestY > playerY) move = 2;
            else if (bestX == playerX && bestY < playerY) move = 3;
            else if (bestX > playerX && bestY > playerY)
            {
                // Down-right target: p[bestY, bestX - 1] is the cell below the player and p[bestY
                // - 1, bestX] is the cell to its right. The step goes toward the larger of the
                // two, except that -2 is preferred to -1. Example: below 1 and right 2 gives 1 <
                // 2, so move is 0 (right); below -2 and right -1 gives move 2 (down).
                if (p[bestY, bestX - 1] < p[bestY - 1, bestX])
                {
                    if (p[bestY, bestX - 1] == -2 && p[bestY - 1, bestX] == -1) move = 2;
                    else move = 0;
                }
                else
                {
                    // On a tie, or when the cell below is larger, the step is down unless that
                    // cell is -1 while the right one is -2.
                    if (p[bestY, bestX - 1] == -1 && p[bestY - 1, bestX] == -2) move = 0;
                    else move = 2;
                }
            }
            else if (bestX > playerX && bestY < playerY)
            {
                // Up-right target: the cell above the player is weighed against the cell to its
                // right with the same rule, where the higher value wins and -2 beats -1.
                if (p[bestY, bestX - 1] < p[bestY + 1, bestX])
                {
                    if (p[bestY, bestX - 1] == -2 && p[bestY + 1, bestX] == -1) move = 3;
                    else move = 0;
                }
                else
                {
                    if (p[bestY, bestX - 1] == -1 && p[bestY + 1, bestX] == -2) move = 0;
                    else move = 3;
                }
            }
            else if (bestX < playerX && bestY > playerY)
            {
                // Down-left target: the cell below the player is weighed against the cell to its
                // left.
                if (p[bestY, bestX + 1] < p[bestY - 1, bestX])
                {
                    if (p[bestY, bestX + 1] == -2 && p[bestY - 1, bestX] == -1) move = 2;
                    else move = 1;
                }
                else
                {
                    if (p[bestY, bestX + 1] == -1 && p[bestY - 1, bestX] == -2) move = 1;
                    else move = 2;
                }
            }
            else if (bestX < playerX && bestY < playerY)
            {
                // Up-left target: the cell above the player is weighed against the cell to its
                // left.
                if (p[bestY, bestX + 1] < p[bestY + 1, bestX])
                {
                    if (p[bestY, bestX + 1] == -2 && p[bestY + 1, bestX] == -1) move = 3;
                    else
                        move = 1;
                }
                else
                {
                    if (p[bestY, bestX + 1] == -1 && p[bestY + 1, bestX] == -2) move = 1;
                    else move = 3;
                }
            }
            else move = random.Next(0, 4);
        }
        /// <summary>
        /// Prints the grid with the player's cell in red and the cell (fX, fY) in green. Here x
        /// walks rows and y walks columns, so the tests compare y with column values. The
        /// parameters hide the static arrays of the same names.
        /// </summary>
        static void colored(int fX, int fY)
        {
            for (int x = 0; x < 27; x++)
            {
                for (int y = 0; y < 27; y++)
                {
                    if (y == playerX && x == playerY)
                    {
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.Write(p[x, y]);
                        Console.ForegroundColor = ConsoleColor.White;
                    }
                    else if (y == fX && x == fY)
                    {
                        Console.ForegroundColor = ConsoleColor.Green;
                        Console.Write(p[x, y]);
                        Console.ForegroundColor = ConsoleColor.White;
                    }
                    else Console.Write(p[x, y]);

                }
                Console.WriteLine();
            }
        }
        /// <summary>
        /// Ranks count candidates from the arrays passed in and returns the index that was best
        /// once candidate time + 1 had been compared. list[k] gets the running best after each
        /// candidate from index 1 on, so only the first count - 1 slots are filled and list[count -
        /// 1] stays 0.
        /// </summary>
        static int nearest(int count, int[] fX, int[] fY, int time)
        {
            int best = 0;
            int k = 0;
            int[] list = new int[count];
            for (int i = 0; i < count; i++)
            {
                // Distances are filled only when the candidate differs from the player on both
                // axes; a candidate sharing the player's row or column keeps 0 and 0.
                int difX = 0;
                int difY = 0;
                if (fX[i] > playerX && fY[i] > playerY)
                {
                    difX = fX[i] - playerX;
                    difY = fY[i] - playerY;
                }
                else if (fX[i] > playerX && fY[i] < playerY)
                {
                    difX = fX[i] - playerX;
                    difY = playerY - fY[i];
                }
                else if (fX[i] < playerX && fY[i] > playerY)
                {
                    difX = playerX - fX[i];
                    difY = fY[i] - playerY;
                }
                else if (fX[i] < playerX && fY[i] < playerY)
                {
                    difX = playerX - fX[i];
                    difY = playerY - fY[i];
                }
                if (i == 0) best = i;
                else
                {
                    int difX1 = 0;
                    int difY1 = 0;
                    if (fX[best] > playerX && fY[best] > playerY)
                    {
                        difX1 = fX[best] - playerX;
                        difY1 = fY[best] - playerY;
                    }
                    else if (fX[best] > playerX && fY[best] < playerY)
                    {
                        difX1 = fX[best] - playerX;
                        difY1 = playerY - fY[best];
                    }
                    else if (fX[best] < playerX && fY[best] > playerY)
                    {
                        difX1 = playerX - fX[best];
                        difY1 = fY[best] - playerY;
                    }
                    else if (fX[best] < playerX && fY[best] < playerY)
                    {
                        difX1 = playerX - fX[best];
                        difY1 = playerY - fY[best];
                    }
                    // A candidate replaces the current best only if it is no farther on either
                    // axis and strictly nearer on at least one. A candidate nearer on one axis but
                    // farther on the other never replaces it, so the result depends on order.
                    // Example: with the best at distances (3, 3), a candidate at (2, 3) wins but
                    // one at (1, 4) does not.
                    if (difX1 > difX && difY1 == difY) best = i;
                    else if (difX1 == difX && difY1 > difY) best = i;
                    else if (difX1 > difX && difY1 > difY) best = i;
                    list[k] = best;
                    k++;
                }
            }

            best = list[time];
            return best;
        }
        /// <summary>
        /// Searches outward from the player for cells equal to bestscore, one square ring of radius
        /// n at a time, and turns the nearest match into a move. A match straight below, above,
        /// right or left of the player ends the search at once. Other matches in a ring are
        /// collected in fX and fY, and the ring is finished before choosing among them.
        /// </summary>
        static void goal(int bestscore)
        {
            // k counts the candidates written to fX and fY. It is never reset, but the search
            // stops at the first ring with any hit, so all entries come from one ring.
            int k = 0;
            int n = 1;
        // Each pass of nextRing checks ring n: the row below, the row above, the column to the
        // right, then the column to the left. ringHits counts the off-axis hits found in this ring.
        nextRing:
            int ringHits = 0;
            // The lower row is scanned only while playerY + n is at most 25, so row 26 is never
            // searched; likewise, the upper row must be at least 1.
            if (playerY + n < 26)
            {
                if (p[playerY + n, playerX] == bestscore)
                {
                    fX[k] = playerX;
                    fY[k] = playerY + n;
                    k++;
                    goto pickTarget;
                }
                int h;
                // The corner column is clamped to 25 once playerX + n passes 26; when playerX + n
                // is exactly 26, column 26 is used.
                if (playerX + n > 26) h = 25;
                else h = playerX + n;
                // If the corner matches, the scan of the row between is skipped, so only that one
                // candidate comes from this half of the row.
                if (p[playerY + n, h] == bestscore)
                {
                    fX[k] = h;
                    fY[k] = playerY + n;
                    ringHits++;
                    k++;
                }
                else
                {
                    // Scans the lower row from the right end of the ring back toward the player,
                    // stopping one column right of playerX; the player's own column was checked
                    // above.
                    int l;
                    if (playerX + n < 26) l = playerX + n;
                    else l = 25;
                    for (int i = l; i > playerX; i--)
                    {
                        if (p[playerY + n, i] == bestscore)
                        {
                            fX[k] = i;
                            fY[k] = playerY + n;
                            ringHits++;
                            k++;
                        }
                    }
                }
                // The left corner column is clamped to 1 when playerX - n is negative.
                if (playerX - n < 0) h = 1;
                else h = playerX - n;
                if (p[playerY + n, h] == bestscore)
                {
                    fX[k] = h;
                    fY[k] = playerY + n;
                    ringHits++;
                    k++;
                }
                else
                {
                    int l;
                    if (playerX - n > 0) l = playerX - n;
                    else l = 1;
                    // Scans from the left end of the ring up to one column left of the player.
                    for (int i = l; i < playerX; i++)
                    {
                        if (p[playerY + n, i] == bestscore)
                        {
                            fX[k] = i;
                            fY[k] = playerY + n;
                            ringHits++;
                            k++;
                        }
                    }
                }
            }
            // Runs the same search on the row above the player, with the same corner clamping.
            if (playerY - n > 0)
            {
                if (p[playerY - n, playerX] == bestscore)
                {
                    fX[k] = playerX;
                    fY[k] = playerY - n;
                    k++;
                    goto pickTarget;
                }
                int h;
                if (playerX + n > 26) h = 25;
                else h = playerX + n;
                if (p[playerY - n, h] == bestscore)
                {
                    fX[k] = h;
                    fY[k] = playerY - n;
                    ringHits++;
                    k++;
                }
                else
                {
                    int l;
                    if (playerX + n < 26) l = playerX + n;
                    else l = 25;
                    for (int i = l; i > playerX; i--)
                    {
                        if (p[playerY - n, i] == bestscore)
                        {
                            fX[k] = i;
                            fY[k] = playerY - n;
                            ringHits++;
                            k++;
                        }
                    }
                }
                if (playerX - n < 0) h = 1;
                else h = playerX - n;
                if (p[playerY - n, h] == bestscore)
                {
                    fX[k] = h;
                    fY[k] = playerY - n;
                    ringHits++;
                    k++;
                }
                else
                {
                    int l;
                    if (playerX - n > 0) l = playerX - n;
                    else l = 1;
                    for (int i = l; i < playerX; i++)
                    {
                        if (p[playerY - n, i] == bestscore)
                        {
                            fX[k] = i;
                            fY[k] = playerY - n;
                            ringHits++;
                            k++;
                        }
                    }
                }
            }
            // Right column of the ring: a match level with the player ends the search. Otherwise
            // the column is scanned from its lower end up to the row below the player, then from
            // its upper end down to the row above. Corner cells are visited again here, so a
            // corner that matched in a row scan is added twice.
            if (playerX + n < 26)
            {
                if (p[playerY, playerX + n] == bestscore)
                {
                    fX[k] = playerX + n;
                    fY[k] = playerY;
                    k++;
                    goto pickTarget;
                }
                int l;
                if (playerY + n < 26) l = playerY + n;
                else l = 25;
                for (int i = l; i > playerY; i--)
                {
                    if (p[i, playerX + n] == bestscore)
                    {
                        fX[k] = playerX + n;
                        fY[k] = i;
                        ringHits++;
                        k++;
                    }
                }
                if (playerY - n > 0) l = playerY - n;
                else l = 1;
                for (int i = l; i < playerY; i++)
                {
                    if (p[i, playerX + n] == bestscore)
                    {
                        fX[k] = playerX + n;
                        fY[k] = i;
                        ringHits++;
                        k++;
                    }
                }
            }
            // Left column of the ring, handled the same way. Its downward scan includes the
            // player's own row, whose cell was already found not to match.
            if (playerX - n > 0)
            {
                if (p[playerY, playerX - n] == bestscore)
                {
                    fX[k] = playerX - n;
                    fY[k] = playerY;
                    k++;
                    goto pickTarget;
                }
                int l;
                if (playerY + n < 26) l = playerY + n;
                else l = 25;
                for (int i = l; i >= playerY; i--)
                {
                    if (p[i, playerX - n] == bestscore)
                    {
                        fX[k] = playerX - n;
                        fY[k] = i;
                        ringHits++;
                        k++;
                    }
                }
                if (playerY - n > 0) l = playerY - n;
                else l = 1;
                for (int i = l; i < playerY; i++)
                {
                    if (p[i, playerX - n] == bestscore)
                    {
                        fX[k] = playerX - n;
                        fY[k] = i;
                        ringHits++;
                        k++;
                    }
                }
            }
            // After the radius-25 ring, the search restarts with the next lower target: 5 becomes
            // 2, 2 becomes 1, and any other value becomes 0. n is set to 0 because the n++ below
            // brings it back to 1.
            if (n == 25)
            {
                if (bestscore == 5) bestscore = 2;
                else if (bestscore == 2) bestscore = 1;
                else { bestscore = 0; }
                n = 0;
            }
            // A target of 0 means nothing worth reaching was found, so a random move is chosen.
            if (bestscore == 0)
            {
                // This test comes before the ringHits test. So a call with bestscore 0, as wall
                // makes, gives a random move after ring 1 unless an on-axis cell of that ring was
                // 0.
                move = random.Next(0, 4);
                return;
            }
            // Any off-axis hit in this ring stops the widening, so all the candidates compared
            // below lie at the same radius.
            if (ringHits != 0) { goto pickTarget; }
            n++;
            goto nextRing;
        // Picks among the k candidates by the same dominance rule as nearest and stores the index
        // in the static best. A candidate in line with the player gets distances 0 and 0, so it
        // beats any diagonal one.
        pickTarget:
            for (int i = 0; i < k; i++)
            {
                int difX = 0;
                int difY = 0;
                if (fX[i] > playerX && fY[i] > playerY)
                {
                    difX = fX[i] - playerX;
                    difY = fY[i] - playerY;
                }
                else if (fX[i] > playerX && fY[i] < playerY)
                {
                    difX = fX[i] - playerX;
                    difY = playerY - fY[i];
                }
                else if (fX[i] < playerX && fY[i] > playerY)
                {
                    difX = playerX - fX[i];
                    difY = fY[i] - playerY;
                }
                else if (fX[i] < playerX && fY[i] < playerY)
                {
                    difX = playerX - fX[i];
                    difY = playerY - fY[i];
                }
                // The first candidate is the starting choice that later candidates must beat.
                if (i == 0) best = i;
                else
                {
                    int difX1 = 0;
                    int difY1 = 0;
                    if (fX[best] > playerX && fY[best] > playerY)
                    {
                        difX1 = fX[best] - playerX;
                        difY1 = fY[best] - playerY;
                    }
                    else if (fX[best] > playerX && fY[best] < playerY)
                    {
                        difX1 = fX[best] - playerX;
                        difY1 = playerY - fY[best];
                    }
                    else if (fX[best] < playerX && fY[best] > playerY)
                    {
                        difX1 = playerX - fX[best];
                        difY1 = fY[best] - playerY;
                    }
                    else if (fX[best] < playerX && fY[best] < playerY)
                    {
                        difX1 = playerX - fX[best];
                        difY1 = playerY - fY[best];
                    }
                    if (difX1 > difX && difY1 == difY) best = i;
                    else if (difX1 == difX && difY1 > difY) best = i;
                    else if (difX1 > difX && difY1 > difY) best = i;
                }
            }
            // Turns the chosen cell into a move. If the cell is in line with the player, the step
            // goes straight toward it. Otherwise it goes onto whichever of the two neighbouring
            // cells toward it has the higher value, with ties going sideways. Example: for a
            // target down and right, with 2 below and 1 to the right, 2 > 1 gives move 2 (down);
            // with 1 in both, the move is 0 (right).
            if (fX[best] > playerX && fY[best] == playerY) move = 0;
            else if (fX[best] < playerX && fY[best] == playerY) move = 1;
            else if (fX[best] == playerX && fY[best] > playerY) move = 2;
            else if (fX[best] == playerX && fY[best] < playerY) move = 3;
            else if (fX[best] > playerX && fY[best] > playerY)
            {
                if (p[playerY + 1, playerX] > p[playerY, playerX + 1]) move = 2;
                else move = 0;
            }
            else if (fX[best] < playerX && fY[best] > playerY)
            {
                if (p[playerY + 1, playerX] > p[playerY, playerX - 1]) move = 2;
                else move = 1;
            }
            else if (fX[best] > playerX && fY[best] < playerY)
            {
                if (p[playerY - 1, playerX] > p[playerY, playerX + 1]) move = 3;
                else move = 0;
            }
            else if (fX[best] < playerX && fY[best] < playerY)
            {
                if (p[playerY - 1, playerX] > p[playerY, playerX - 1]) move = 3;
                else move = 1;
            }
            else move = random.Next(0, 4);
        }
        /// <summary>
        /// Checks whether the current move steps onto a negative cell and, if so, replaces it with
        /// a detour and returns true. It returns false when the step is not onto a negative cell,
        /// or when time has reached 5 with no opening found. time counts attempts and starts at 1.
        /// </summary>
        static bool wall(int time)
        {
            if (move == 0 && p[playerY, playerX + 1] < 0)
            {
                // go will hold the signed row offset of the nearest row in which neither the
                // player's column nor the next column is -1; -100 means none has been found yet.
                int go = -100;
                int k = 1;
            // For each distance k the upper row is tested before the lower one, so when both are
            // open the lower one wins. A -2 ahead overrides both with go = 0, which keeps the step
            // right. The loop ends once an offset is set, or once k has passed both the top and
            // bottom rows.
            nextDistance:
                if (playerY - k >= 0)
                    if (p[playerY - k, playerX + 1] != -1 && p[playerY - k, playerX] != -1) go = -k;
                if (playerY + k <= 26)
                    if (p[playerY + k, playerX + 1] != -1 && p[playerY + k, playerX] != -1) go = k;
                if (p[playerY, playerX + 1] == -2) go = 0;
                if (go != -100) goto decide;
                if (playerY - k < 0 && playerY + k > 26) goto decide;
                k++;
                goto nextDistance;
            decide:
                if (go != -100)
                {
                    // Builds the stored plan. For go = 3 the move becomes 2 and nextMsg becomes "2
                    // 2 0", so this turn prints "2 2 2 0". On each following run play drops the
                    // first code and follows the next, which gives down three times in all, then
                    // right. For go = 1 nextMsg is just the original code "0".
                    nextMsg = "";
                    if (go > 0)
                    {
                        if ((go - 1) == 0) nextMsg = move.ToString();
                        move = 2;
                        for (int i = 0; i < go - 1; i++)
                        {
                            if (i != go - 2) nextMsg += move.ToString() + " ";
                            else nextMsg += move.ToString() + " 0";
                        }
                    }
                    else if (go < 0)
                    {
                        if (-go - 1 == 0) nextMsg = move.ToString();
                        move = 3;
                        for (int i = 0; i < -go - 1; i++)
                        {
                            if (i != -go - 2) nextMsg += move.ToString() + " ";
                            else nextMsg += move.ToString() + " 0";
                        }
                    }
                    else if (go == 0)
                    {
                        // A -2 ahead keeps the original direction with no plan.
                        move = 0;
                        nextMsg = "null";
                    }
                    else
                        nextMsg = "null";
                    return true;
                }
                else
                {
                    // No open row exists at any distance, so goal searches again for a lower
                    // target and wall(time + 1) checks the new move. For time 1 to 4 the targets
                    // fall 2, 1, 0, -2; at time 5 the result is false. The value of the recursive
                    // call is ignored, so this branch reports true.
                    if (time < 5)
                    {
                        if (time == 1) goal(2);
                        if (time == 2) goal(1);
                        if (time == 3) goal(0);
                        if (time == 4) goal(-2);
                        wall(time + 1);
                    }
                    else return false;
                    return true;
                }
            }
            else if (move == 1 && p[playerY, playerX - 1] < 0)
            {
                // Moving left into a negative cell uses the same search as moving right, but tests
                // the column to the player's left and ends a plan with 1.
                int go = -100;
                int k = 1;
            nextDistance:
                if (playerY - k >= 0)
                    if (p[playerY - k, playerX - 1] != -1 && p[playerY - k, playerX] != -1) go = -k;
                if (playerY + k <= 26)
                    if (p[playerY + k, playerX - 1] != -1 && p[playerY + k, playerX] != -1) go = k;
                if (p[playerY, playerX - 1] == -2) go = 0;
                if (go != -100) goto decide;
                if (playerY - k < 0 && playerY + k > 26) goto decide;
                k++;
                goto nextDistance;
            decide:
                if (go != -100)
                {
                    nextMsg = "";
                    if (go > 0)
                    {
                        if ((go - 1) == 0) nextMsg = move.ToString();
                        move = 2;
                        for (int i = 0; i < go - 1; i++)
                        {
                            if (i != go - 2) nextMsg += move.ToString() + " ";
                            else nextMsg += move.ToString() + " 1";
                        }
                    }
                    else if (go < 0)
                    {
                        if (-go - 1 == 0) nextMsg = move.ToString();
                        move = 3;
                        for (int i = 0; i < -go - 1; i++)
                        {
                            if (i != -go - 2) nextMsg += move.ToString() + " ";
                            else nextMsg += move.ToString() + " 1";
                        }
                    }
                    else if (go == 0)
                    {
                        move = 1;
                        nextMsg = "null";
                    }
                    else
                        nextMsg = "null";
                    return true;
                }
                else
                {
                    if (time < 5)
                    {
                        if (time == 1) goal(2);
                        if (time == 2) goal(1);
                        if (time == 3) goal(0);
                        if (time == 4) goal(-2);
                        wall(time + 1);
                    }
                    else return false;
                    return true;
                }
            }
            else if (move == 2 && p[playerY + 1, playerX] < 0)
            {
                // Moving down into a negative cell: the search runs along columns, with -k to the
                // left and k to the right, testing the player's row and the row below. A sidestep
                // right is move 0, a sidestep left is move 1, and the plan ends with 2.
                int go = -100;
                int k = 1;
            nextDistance:
                if (playerX - k >= 0)
                    if (p[playerY + 1, playerX - k] != -1 && p[playerY, playerX - k] != -1) go = -k;
                if (playerX + k <= 26)
                    if (p[playerY + 1, playerX + k] != -1 && p[playerY, playerX + k] != -1) go = k;
                if (p[playerY + 1, playerX] == -2) go = 0;
                if (go != -100) goto decide;
                if (playerX - k < 0 && playerX + k > 26) goto decide;
                k++;
                goto nextDistance;
            decide:
                if (go != -100)
                {
                    nextMsg = "";
                    if (go > 0)
                    {
                        if ((go - 1) == 0) nextMsg = move.ToString();
                        move = 0;
                        for (int i = 0; i < go - 1; i++)
                        {
                            if (i != go - 2) nextMsg += move.ToString() + " ";
                            else nextMsg += move.ToString() + " 2";
                        }
                    }
                    else if (go < 0)
                    {
                        if (-go - 1 == 0) nextMsg = move.ToString();
                        move = 1;
                        for (int i = 0; i < -go - 1; i++)
                        {
                            if (i != -go - 2) nextMsg += move.ToString() + " ";
                            else nextMsg += move.ToString() + " 2";
                        }
                    }
                    else if (go == 0)
                    {
                        move = 2;
                        nextMsg = "null";
                    }
                    else
                        nextMsg = "null";
                    return true;
                }
                else
                {
                    if (time < 5)
                    {
                        if (time == 1) goal(2);
                        if (time == 2) goal(1);
                        if (time == 3) goal(0);
                        if (time == 4) goal(-2);
                        wall(time + 1);
                    }
                    else return false;
                    return true;
                }
            }
            else if (move == 3 && p[playerY - 1, playerX] < 0)
            {
                // Moving up uses the same search as moving down, but tests the row above and ends
                // a plan with 3.
                int go = -100;
                int k = 1;
            nextDistance:
                if (playerX - k >= 0)
                    if (p[playerY - 1, playerX - k] != -1 && p[playerY, playerX - k] != -1) go = -k;
                if (playerX + k <= 26)
                    if (p[playerY - 1, playerX + k] != -1 && p[playerY, playerX + k] != -1) go = k;
                if (p[playerY - 1, playerX] == -2) go = 0;
                if (go != -100) goto decide;
                if (playerX - k < 0 && playerX + k > 26) goto decide;
                k++;
                goto nextDistance;
            decide:
                if (go != -100)
                {
                    nextMsg = "";
                    if (go > 0)
                    {
                        if ((go - 1) == 0) nextMsg = move.ToString();
                        move = 0;
                        for (int i = 0; i < go - 1; i++)
                        {
                            if (i != go - 2) nextMsg += move.ToString() + " ";
                            else nextMsg += move.ToString() + " 3";
                        }
                    }
                    else if (go < 0)
                    {
                        if (-go - 1 == 0) nextMsg = move.ToString();
                        move = 1;
                        for (int i = 0; i < -go - 1; i++)
                        {
                            if (i != -go - 2) nextMsg += move.ToString() + " ";
                            else nextMsg += move.ToString() + " 3";
                        }
                    }
                    else if (go == 0)
                    {
                        move = 3;
                        nextMsg = "null";
                    }
                    else
                        nextMsg = "null";
                    return true;
                }
                else
                {
                    if (time < 5)
                    {
                        if (time == 1) goal(2);
                        if (time == 2) goal(1);
                        if (time == 3) goal(0);
                        if (time == 4) goal(-2);
                        wall(time + 1);
                    }
                    else return false;
                    return true;
                }
            }
            // Reached when the move is not into a negative cell.
            return false;
        }
        /// <summary>
        /// Called after wall reports a change. If the move now points straight back against the
        /// direction recorded first in msg, that earlier direction is restored and wall checks it
        /// again. Example: msg "1 null" with move 0 after a detour gives move 1 again. On an empty
        /// msg, msg[0] throws and Main records the message in Error.txt.
        /// </summary>
        static void beforeWall()
        {
            if (move == 0 && msg[0] == '1')
            {
                move = 1;
                wall(1);
            }
            else if (move == 1 && msg[0] == '0')
            {
                move = 0;
                wall(1);
            }
            else if (move == 2 && msg[0] == '3')
            {
                move = 3;
                wall(1);
            }
            else if (move == 3 && msg[0] == '2')
            {
                move = 2;
                wall(1);
            }
        }
        /// <summary>
        /// Decides this turn's move and prints it: a direction word on one line, then the move code
        /// followed by nextMsg, which changes also stores as msg.
        /// </summary>
        static void play()
        {
            bool skipSearch = false;
            int x = playerX;
            int y = playerY + 1;
            int[] leftright = new int[3];
            int[] updown = new int[3];
            leftright[0] = playerX - 1;
            leftright[1] = playerX;
            leftright[2] = playerX + 1;
            updown[0] = playerY - 1;
            updown[1] = playerY;
            updown[2] = playerY + 1;
            // Picks the highest-valued cell in the 3 by 3 block around the player, including the
            // player's own cell. Columns go left to right in the outer loop and rows top to bottom
            // in the inner one. Because >= lets a later cell win a tie, the rightmost and then
            // lowest maximum is kept. The first cell is taken without comparison, so the starting
            // x and y are never compared. This needs the player away from the grid edge.
            for (int i = 0; i < 3; i++)
            {
                for (int k = 0; k < 3; k++)
                {
                    if ((i == 0 && k == 0) || p[updown[k], leftright[i]] >= p[y, x])
                    {
                        x = leftright[i];
                        y = updown[k];
                    }
                }
            }
            // A msg made of a single code followed by "null" means no plan is pending; during the
            // first two cycles, any msg is treated the same way.
            if (msg == "0 null"
                || msg == "1 null"
                || msg == "2 null"
                || msg == "3 null"
                || cycle < 2)
            {
                // A neighbouring 5 or 2 is taken directly through bestOfaround; otherwise goal
                // searches the grid, starting from value 5.
                if (p[y, x] == 5 || p[y, x] == 2) skipSearch = true;
                else skipSearch = false;

            }
            else
            {
                // A plan is pending, so the search is skipped and the plan is followed.
                skipSearch = true;
            }
            if (!skipSearch)
            {
                goal(5);
                
            }
            else
            {
                if (msg == "0 null"
                || msg == "1 null"
                || msg == "2 null"
                || msg == "3 null"
                || cycle < 2) bestOfaround(x,y);
                else
                {
                    // msg starts with last run's move, which was already made, so dropping it puts
                    // the next step first. Example: "2 2 0" becomes "2 0", giving move 2 and
                    // nextMsg "0"; "2 0" becomes "0", giving move 0 and nextMsg "null".
                    string[] steps = msg.Split();
                    msg = "";
                    for (int i = 1; i < steps.Length; i++)
                    {
                        if (i == steps.Length - 1) msg += steps[i];
                        else msg += steps[i] + " ";
                    }
                    // A one-character msg is the final step of the plan.
                    if (msg.Length == 1)
                    {
                        move = int.Parse(msg);
                        nextMsg = "null";
                    }
                    else
                    {
                        string[] remainingSteps = msg.Split();
                        move = int.Parse(remainingSteps[0]);
                        nextMsg = "";
                        for (int i = 1; i < remainingSteps.Length; i++)
                        {
                            if (i + 1 != remainingSteps.Length) nextMsg += remainingSteps[i] + " ";
                            else nextMsg += remainingSteps[i];
                        }
                    }
                }
            }
            // Every chosen move, planned or not, is checked against negative cells, and beforeWall
            // then keeps a detour from reversing last run's direction.
            if (wall(1))
                beforeWall();

            switch (move)
            {
                // The word before the newline names the direction, and the code after it begins
                // the message that changes writes back.
                case 0:
                    
                    Console.Write("right\n0 " + nextMsg);
                    break;
                case 1:
                    
                    Console.Write("left\n1 " + nextMsg);
                    break;
                case 2:
                    
                    Console.Write("down\n2 " + nextMsg);
                    break;
                case 3:
                    
                    Console.Write("up\n3 " + nextMsg);
                    break;
            }

          

        }
        /// <summary>
        /// Applies move to the player, collects the cell landed on, and writes the full state back
        /// to input.txt in the layout inputs reads, so the next run continues from it.
        /// </summary>
        static void changes()
        {
            cycle++;
            switch (move)
            {
                case 0:
                    playerX++;
                    break;
                case 1:
                    playerX--;
                    break;
                case 2:
                    playerY++;
                    break;
                case 3:
                    playerY--;
                    break;
            }
            // msg is saved before the landing cell is checked, so a move undone by a -1 cell is
            // still recorded as made.
            msg = move.ToString() + " " + nextMsg;
            for (int i = 0; i < 27; i++)
            {
                for (int j = 0; j < 27; j++)
                {

                    // Landing on -1 undoes the move, so the player stays put and the -1 cell is
                    // neither scored nor changed.
                    if (i == playerY && j == playerX && p[i, j] == -1)
                    {
                        switch (move)
                        {
                            case 0:
                                playerX--;
                                break;
                            case 1:
                                playerX++;
                                break;
                            case 2:
                                playerY--;
                                break;
                            case 3:
                                playerY++;
                                break;
                        }
                    }
                    // The cell's value is added to the score and the cell is cleared to 0, so each
                    // value is collected once. Example: with score 10, landing on a 5 gives 15 and
                    // the cell becomes 0.
                    if (i == playerY && j == playerX)
                    {
                        playerScore += p[i, j];
                        p[i, j] = 0;
                    }
                }
            }
            List<String> lines = new List<string>();
            lines.Add(playerX.ToString() + " " + playerY.ToString() + " " + playerScore.ToString());
            lines.Add(enemyX.ToString() + " " + enemyY.ToString() + " " + enemyScore.ToString());
            lines.Add(cycle.ToString());
            lines.Add(msg);
            for (int i = 0; i < 27; i++)
            {
                String builder = "";
                for (int j = 0; j < 27; j++)
                {
                    // Values are written separated by single spaces with no trailing space,
                    // matching the Split in inputs.
                    if (j != 26) builder += p[i, j] + " ";
                    else builder += p[i, j];

                }
                lines.Add(builder);
            }
            // Replaces the whole input file with the new state.
            File.WriteAllLines("input.txt", lines);
        }
        /// <summary>
        /// Prints the grid with one colour per known value: -1 gray, 5 dark red, 2 green, 1 yellow,
        /// -2 dark yellow and 0 white, with the player's cell in blue. Any other value keeps the
        /// colour set for the cell before it.
        /// </summary>
        static void show()
        {

            for (int i = 0; i < 27; i++)
            {
                for (int j = 0; j < 27; j++)
                {
                    if (p[i, j] == -1) Console.ForegroundColor = ConsoleColor.Gray;
                    else if (p[i, j] == 5) Console.ForegroundColor = ConsoleColor.DarkRed;
                    else if (p[i, j] == 2) Console.ForegroundColor = ConsoleColor.Green;
                    else if (p[i, j] == 1) Console.ForegroundColor = ConsoleColor.Yellow;
                    else if (p[i, j] == -2) Console.ForegroundColor = ConsoleColor.DarkYellow;
                    else if (p[i, j] == 0) Console.ForegroundColor = ConsoleColor.White;
                    if (i == playerY && j == playerX) Console.ForegroundColor = ConsoleColor.Blue;
                    if (j != 26) Console.Write(p[i, j] + " ");
                    else Console.Write(p[i, j]);

                }
                Console.WriteLine();
            }
        }
        /// <summary>
        /// One run is one turn. inputs, play and changes must run in this order, since each reads
        /// the fields set by the one before.
        /// </summary>
        static void Main(string[] args)
        {
            try
            {
                inputs();
                play();
                changes();
            }
            catch (Exception e)
            {
                // Any exception ends the turn and only its message is saved. If the exception
                // comes from changes, the move play already printed may not be reflected in
                // input.txt.
                File.WriteAllText("Error.txt", e.Message);
            }
        }
    }
}
