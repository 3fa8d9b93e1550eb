using System.Drawing;
using System;
using System.Windows.Forms;
using MelbeDor.Elements;

namespace MelbeDor
{
    class LongestCommonSequence
    {
        // working variables
        public LadderElement[] X, Y;      // the two input array.
        int[,] K;        // the working array.
        int[] L1, L2;    // the working array.

        // algorithm

        public LongestCommonSequence(LadderDiagramCtrl x, LadderDiagramCtrl y)
        {
            X = CreateSequence(x);
            Y = CreateSequence(y);
            int minlen = Math.Min(X.Length, Y.Length);
            int identLeft = minlen;
            int identLenX = 0;
            int identLenY = 0;

            // match from left till deleted line
            int i;
            for (i = 0; i < minlen; i++)
            {
                if (!X[i].Compare(Y[i]))
                {
                    identLeft = i;
                    break;
                }
            }

            // match from right
            for (i = 1; i <= minlen; i++)
            {
                identLenX = X.Length - i + 1;
                identLenY = Y.Length - i + 1;

                if (!X[X.Length - i].Compare(Y[Y.Length - i]))
                    break;
            }

            if (identLenX <= identLeft || identLenY <= identLeft)
                return;

            int lx = identLenX - identLeft;
            int ly = identLenY - identLeft;

            if (lx < 0)
            {
                lx = 0;
            }
            if (ly < 0)
            {
                ly = 0;
            }

            LadderElement[] xx = new LadderElement[lx];
            LadderElement[] yy = new LadderElement[ly];

            for (int j = 0; j < lx; j++)
                xx[j] = X[identLeft + j];

            for (int j = 0; j < ly; j++)
                yy[j] = Y[identLeft + j];

            X = xx;
            Y = yy;
        }

        public void Compare()
        {
            int m = X.Length;  // X dimension
            int n = Y.Length;   // Y dimension

            K = new int[2, n + 1];
            L1 = new int[n + 1];
            L2 = new int[n + 1];

            ALG_C(m, n, 0, 0);
        }

        #region Private Methods



        private LadderElement[] CreateSequence(LadderDiagramCtrl ldc)
        {
            int arrayX = ldc.GetArraySizeX();
            int arrayY = ldc.GetArraySizeY();

            // count max elements
            int elements = 0;
            for (int i = 0; i < arrayY; i++)
            {
                for (int j = 0; j < arrayX; j++)
                {
                    if (ldc.Elements[j, i] != null)
                        elements++;
                }
            }

            // build sequence
            LadderElement[] arraySeq = new LadderElement[elements];
            elements = 0;
            for (int i = 0; i < arrayY; i++)
            {
                for (int j = 0; j < arrayX; j++)
                {
                    if (ldc.Elements[j, i] != null)
                    {
                        arraySeq[elements] = ldc.Elements[j, i];
                        elements++;
                    }
                }
            }
            return arraySeq;
        }
        /// Color the element at the index with green.
        private void Green(int index)
        {
            Y[index].BackColor = System.Drawing.Color.GreenYellow;
        }

        /// Color the element at the index with red.
        private void Red(int index)
        {
            X[index].BackColor = System.Drawing.Color.Pink;
        }

        /// Color the element at the index with blue either
        /// from X(first)  or from Y
        private void Blue(int index, bool first)
        {
            if (first)
                X[index].BackColor = System.Drawing.Color.Cyan;
            else
                Y[index].BackColor = System.Drawing.Color.Cyan;
        }

        /// Connect lines between elements
        private void SetPair(int a, int b)
        {
            X[a].Pair = Y[b];
            Y[b].Pair = X[a];
        }

        // The "Right to Left" algorithm as decribed in the paper

        /// *
        /// Calculate K, the LCS lengths matrix, &
        ///  LL, a one dimensional array of the last column of K
        ///  for X[A...A + m] and Y[B...B + n]
        ///  stored in LL[0..n], note that for this algorithm the arrays are reversed:
        ///  K[.., 0] is the value for a char alone,
        ///  LL[n] will be the LCS length for the above chars
        ///  The parameter "Reverse": used only in calls from the post-processing function ALG_C
        ///  see the paper by D.S. Hirschberg for deatils
        #region ALG_B

        private void ALG_B(int m, int n, int A, int B, ref int[] LL, bool reverse)
        {
            // Initialize first row of K matrix to = -2, -4, -6...
            K[1, 0] = 0;
            for (int j = 0; j < n; j++)
                K[1, j + 1] = K[1, j] - 2;

            for (int i = 0; i < m; i++)
            {
                for (int z = 0; z < n + 1; z++)
                {
                    K[0, z] = K[1, z];
                }
                K[1, 0] = (i + 1) * -2;
                for (int j = 0; j < n; j++)
                {
                    if (Compare(A, m, i, B, n, j, reverse))
                        K[1, j + 1] = K[0, j] + 2;
                    else
                        K[1, j + 1] = Math.Max(Math.Max(K[1, j], K[0, j + 1]) - 2, K[0, j] - 3);
                }
            }

            for (int j = 0; j < (n + 1); j++)
                LL[j] = K[1, j];
        }
        #endregion

        /// Calculate the last column of K matrix
        /// apply the above procedure for both Partition parts:
        ///
        /// note LL1 & LL2 could be further reduced to two variables only:
        ///		statements of the form
        ///		if (LL1[k] + LL2[n - k] > optimal) etc... where given
        ///		the definition of the array LL2, k ascend --> (n-k) descend
        /// and k descend --> (n-k) ascend being interchangable,
        /// (as k ascend, n-k descend, and vice-versa) the two values could be replaced by pointers:
        /// a "left" pointer added to the value of the current "left to right" index k ascend.
        /// a "right" pointer subtracted from the value of the current "right to left" index k descend


        #region ALG_C

        private void ALG_C(int m, int n, int A, int B)
        {
            int i, j;

            if (m == 0)
            {
                for (j = 0; j < n; j++)
                {
                    Green(B + j);
                }
                return;
            }

            if ((m > 0) & (n == 0))
            {
                for (i = 0; i < m; i++)
                {
                    Red(A + i);
                }
                return;
            }

            if ((m == 1) & (n == 1))
            {
                SetPair(A, B);
                if (Compare(A, m, 0, B, n, 0, false))
                {
                    SetPair(A, B);
                }
                else
                {
                    Blue(A, true);
                    Blue(B, false);
                    SetPair(A, B);
                }
                return;
            }

            if ((m == 1) & (n > 0))
            {
                bool connected = false;
                for (j = 0; j < n; j++)
                {
                    if (Compare(A, m, 0, B, n, j, false))
                    {
                        SetPair(A, B + j);
                        connected = true;
                    }
                    else
                    {
                        Green(B + j);
                    }
                }
                if (!connected)
                {
                    Red(A);
                }
                return;
            }

            // Partition array X, either by rows or by cols, depending on the orientation
            int i1 = m / 2;

            ALG_B(i1, n, A, B, ref L1, false);
            ALG_B(m - i1, n, A + i1, B, ref L2, true);

            int j0 = 0;
            int LLsum = L1[0] + L2[n];
            int LLsum2;
            for (j = 0; j < n + 1; j++)
            {
                LLsum2 = L1[j] + L2[n - j];

                if (LLsum2 > LLsum)
                {
                    LLsum = LLsum2; j0 = j;
                }
            }
            int jj = 0;
            for (j = 0; j < n + 1; j++)
            {
                if (((L1[j] + L2[n - j]) == LLsum) && j <= j0)
                {
                    jj = j;
                    break;
                }
            }
            ALG_C(i1, jj, A, B);
            ALG_C(m - i1, n - jj, A + i1, B + jj);
        }

        #endregion

        /// Compare two chars:
        private bool Compare(int A, int m, int i, int B, int n, int j, bool reverse)
        {
            if (reverse)
                return X[A + m - i - 1].Compare(Y[B + n - j - 1]);
            return X[A + i].Compare(Y[B + j]);
        }

        #endregion
    }
}
