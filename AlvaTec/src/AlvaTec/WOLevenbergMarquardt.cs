/*
 * Fits a caller-supplied model's coefficients to data points by Levenberg-Marquardt least squares,
 * weighting each point by 1/sig². fit drives the loop. mrqcof evaluates the model through the
 * delegate and builds chi-square, the gradient and the curvature matrix over the free
 * coefficients. gaussj solves the damped system for a step, and covsrt finally expands the compact
 * result to full coefficient order. mrqcof overwrites the shared m_chisq on every call, and fit
 * reads it straight after.
 */
using System;

namespace AlvaTec
{
	public class WOLevenbergMarquardt
	{
		/// <summary>
		/// The callback must write the model value at _x into _y and the derivative with respect to
		/// each coefficient into _dyda, which has one slot per coefficient.
		/// </summary>
		public delegate void DelegueFuncVecJac(double _x, ref double[] _coeff, ref double _y, ref double[] _dyda);

		/// <summary>
		/// Number of small-change iterations after which fit finishes. count is never reset, so
		/// these iterations need not be consecutive.
		/// </summary>
		const int NDONE = 4;
		const int ITMAX = 1000;
		int m_ndonnee;
		int m_ma;
		int m_mfit;
		double[] m_x;
		double[] m_y;
		double[] m_sig;
		public double[] m_a;
		double m_tol;
		/// <summary>
		/// true means the coefficient is fitted, false means it is held at its value in m_a; m_mfit
		/// counts the true entries.
		/// </summary>
		bool[] m_ia;
		double[][] m_covar;
		double[][] m_alpha;
        double m_chisq;
 
		DelegueFuncVecJac m_func;

        /// <summary>
        /// The arrays are kept by reference, so fit writes the result straight into the caller's
        /// _a. _y and _sig must be at least as long as _x, since mrqcof indexes all three up to
        /// _x.Length.
        /// </summary>
        public WOLevenbergMarquardt(ref double[] _x, ref double[] _y, ref double[] _sig, ref double[] _a, DelegueFuncVecJac _func, double _tol)
        {
            m_x = _x;
            m_y = _y;
            m_sig = _sig;
            m_ndonnee = _x.Length;
            m_ma = _a.Length;
            m_tol = _tol;
            m_func = _func;
            m_ia = new Boolean[m_ma];
            m_a = _a;
            m_covar = new double[m_ma][];
            m_alpha = new double[m_ma][];

            for (int i = 0; i < m_ma; i++)
            {
                m_covar[i] = new double[m_ma];
                m_alpha[i] = new double[m_ma];
            }

            for (int i = 0; i < m_ia.Length; i++)
            {
                m_ia[i] = true;
            }
        }

        void hold(int _i, double _val)
        {
            m_ia[_i] = false;
            m_a[_i] = _val;
        }

        void free(int _i)
        {
            m_ia[_i] = true;
        }

        /// <summary>
        /// Returns after NDONE small-change iterations, with the fit in m_a and the covariance in
        /// m_covar. It throws InvalidIterationException after ITMAX iterations, or
        /// InvalidMatrixException from gaussj.
        /// </summary>
        public void fit()
        {
            int j, k, l;
            int count = 0;
            int loop;
            double alamda = 0.001, ochisq;
            double[] da = new double[m_ma];
            double[] oneda = new double[m_ma];
            double[] atry = new double[m_ma];

            m_mfit = 0;

            for (j = 0; j < m_ma; j++)
            {
                if (m_ia[j])
                    m_mfit++;
            }

            // gaussj overwrites both of its arguments, so each iteration copies the curvature into
            // temp and the gradient into the m_mfit-by-1 oneCovar.
            double[][] oneCovar = new double[m_mfit][];
            for (int i = 0; i < oneCovar.Length; i++)
            {
                oneCovar[i] = new double[1];
            }
            double[][] temp = new double[m_mfit][];
            for (int i = 0; i < m_mfit; i++)
            {
                temp[i] = new double[m_mfit];
            }

            // Baseline at the starting coefficients: fills m_alpha, the gradient oneda and
            // m_chisq, which ochisq keeps as the value to beat.
            mrqcof(ref m_a, ref m_alpha, ref oneda);

            for (j = 0; j < m_ma; j++)
            {
                atry[j] = m_a[j];
            }
            ochisq = m_chisq;

            for (loop = 0; loop < ITMAX; loop++)
            {

                

                // With the damping removed, the next solve inverts the plain curvature matrix,
                // which gives the covariance.
                if (count == NDONE)
                {
                    alamda = 0.0;
                }
 
                for (j = 0; j < m_mfit; j++)
                {
                    for (k = 0; k < m_mfit; k++)
                    {
                        m_covar[j][k] = m_alpha[j][k];
                    }

                    // Only the diagonal is damped: with lambda 0.001, a diagonal entry of 200
                    // becomes 200.2.
                    m_covar[j][j] = m_alpha[j][j] * (1.0 + alamda);

                    for (k = 0; k < m_mfit; k++)
                    {
                        temp[j][k] = m_covar[j][k];
                    }
                    oneCovar[j][0] = oneda[j];
                }

                gaussj(ref temp, ref oneCovar);


                for (j = 0; j < m_mfit; j++)
                {
                    for (k = 0; k < m_mfit; k++)
                    {
                        m_covar[j][k] = temp[j][k];
                    }
                    da[j] = oneCovar[j][0];
                }
 
                // covsrt moves each free coefficient's entries to its own row and column and
                // zeroes those of held ones; returning here skips the trial step of the last
                // solve.
                if (count == NDONE)
                {
                    covsrt(ref m_covar);
                    covsrt(ref m_alpha);
                    
                    return;
                }
                else
                {

                    j = 0;
                    // j walks the compact step while l walks all coefficients, so held
                    // coefficients keep the values copied into atry.
                    for (l = 0; l < m_ma; l++)
                    {
                        if (m_ia[l])
                        {
                            atry[l] = m_a[l] + da[j++];
                        }
                    }

                    // m_covar and da serve as scratch here, so m_alpha and oneda survive a
                    // rejected trial.
                    mrqcof(ref atry, ref m_covar, ref da);

                    // The threshold is max(tol, tol·chisq): with tol 0.001, a chi-square of 50
                    // gives 0.05, and 0.5 gives 0.001.
                    double minVal = m_tol < m_tol * m_chisq ? m_tol * m_chisq : m_tol;
                    if (Math.Abs(m_chisq - ochisq) < minVal)
                    {
                        count++;
                    }

                    if (m_chisq < ochisq)
                    {
                        alamda *= 0.1;
                        ochisq = m_chisq;

                        for (j = 0; j < m_mfit; j++)
                        {
                            for (k = 0; k < m_mfit; k++)
                            {
                                m_alpha[j][k] = m_covar[j][k];
                            }
                            oneda[j] = da[j];
                        }

                        for (l = 0; l < m_ma; l++)
                        {
                            m_a[l] = atry[l];
                        }
                    }
                    else
                    {
                        // m_chisq is restored because the trial evaluation overwrote it with the
                        // worse value.
                        alamda *= 10.0;
                        m_chisq = ochisq;
                    }
                }
            }
            throw new InvalidIterationException();
        }

        /// <summary>
        /// Sums alpha[j][k] = Σ dyda_j·dyda_k/sig², beta[j] = Σ (y − model)·dyda_j/sig² and m_chisq
        /// = Σ (y − model)²/sig², with j and k counting free coefficients only. Only the lower
        /// triangle is summed, then mirrored.
        /// </summary>
        void mrqcof(ref double[] _a, ref double[][] _alpha, ref double[] _beta)
        {
            int i, j, k, l, m;
            double y = 0;
            double sig2i,dy, wt;
            double[] dyda = new double[m_ma];
            for (j = 0; j < m_mfit; j++)
            {
                for (k = 0; k <= j; k++)
                    _alpha[j][k] = 0.0;
                _beta[j] = 0.0;
            }
            m_chisq = 0.0;

            for (i = 0; i < m_ndonnee; i++)
            {  

                m_func.Invoke(m_x[i] , ref _a,ref y, ref dyda);

                sig2i = 1.0 / (m_sig[i] * m_sig[i]);
                dy = m_y[i] - y;

                for (j = 0, l = 0; l < m_ma; l++)
                {
                    if (m_ia[l])
                    {
                        wt = dyda[l] * sig2i;
                        for (k = 0, m = 0; m < l + 1; m++)
                            if (m_ia[m]) _alpha[j][k++] += wt * dyda[m];
                        _beta[j++] += dy * wt;
                    }
                }
                m_chisq += dy * dy * sig2i;
            }

            for (j = 1; j < m_mfit; j++)
            {
                for (k = 0; k < j; k++)
                    _alpha[k][j] = _alpha[j][k];
            }
        }

		/// <summary>
		/// Zeroes rows and columns from m_mfit on, then, from the last coefficient down, swaps
		/// compact index k into each free coefficient's own index. Example: with three coefficients
		/// and flags {true,false,true}, coefficient 2 takes compact index 1, and index 1 becomes a
		/// zero row and column.
		/// </summary>
		void covsrt(ref double[][] _covar)
		{
            int i, j=0, k;
 
			for (i = m_mfit; i < m_ma; i++)
			{
				for (j = 0; j < i + 1; j++)
				{
                    _covar[i][j] = _covar[j][i] = 0.0;
                }
			}

			k = m_mfit - 1;

			for (j = m_ma - 1; j >=0; j--)
			{
				if (m_ia[j])
				{
					for (i = 0; i < m_ma; i++)
					{
                        swap(ref _covar[i][k], ref _covar[i][j]);
					}
  
					for (i = 0; i < m_ma; i++)
					{
                        swap(ref _covar[k][i], ref _covar[j][i]);
					}
					k--;
				}
			}
		}

		void swap(ref double _a, ref double _b)
		{
		    double temp = _a;
		    _a = _b;
            _b = temp;
	    }

		/// <summary>
		/// Gauss-Jordan elimination with full pivoting: _a becomes its inverse and _b the solution
		/// of _a·x = _b, both in place. Each pass takes the largest unused entry as pivot, swaps
		/// its row onto the diagonal and records the swap. m is read from _b[0], so _b needs at
		/// least one row.
		/// </summary>
		void gaussj(ref double[][] _a, ref double[][] _b)
		{
			int i, j;
            int icol = 0;
            int irow = 0;
            int k;
            int l;
            int n = _a.Length;
            int m = _b[0].Length;
			int[] indxc = new int[n];
			int[] indxr = new int[n];
			int[] ipiv  = new int[n];

			for (j = 0; j < n; j++)
			{
			    ipiv[j] = 0;
			}
 
			for (i = 0; i < n; i++)
			{
                double big = 0.0;
                double dum;
				for (j = 0; j < n; j++)
				{
					if (ipiv[j] != 1)
					{
						for (k = 0; k < n; k++)
						{
							if (ipiv[k] == 0)
							{
								if (Math.Abs(_a[j][k]) >= big)
								{
									big = Math.Abs(_a[j][k]);
									irow = j;
									icol = k;
								}
							}
						}
					}
				}
				ipiv[icol]++;
 
				if (irow != icol)
				{
					for (l = 0; l < n; l++)
					{
                        swap(ref _a[irow][l], ref _a[icol][l]);
					}

					for (l = 0; l < m; l++)
					{
                        swap(ref _b[irow][l], ref _b[icol][l]);
					}
				}

				indxr[i] = irow;
				indxc[i] = icol;

				if (_a[icol][icol] == 0.0)
				{
					throw new InvalidMatrixException();
				}

                double pivInv = 1.0 / _a[icol][icol];
				// Setting the pivot to 1 before scaling the row leaves pivInv in its slot, which
				// is how the inverse builds up inside _a.
				_a[icol][icol] = 1.0;

				for (l = 0; l < n; l++)
				{
					_a[icol][l] *= pivInv;
				}

				for (l = 0; l < m; l++)
				{
					_b[icol][l] *= pivInv;
				}
 
				for (k = 0; k < n; k++)
				{
					if (k != icol)
					{
						dum = _a[k][icol];
						_a[k][icol] = 0.0;
						for (l = 0; l < n; l++)
						{
							_a[k][l] -= _a[icol][l] * dum;
						}

						for (l = 0; l < m; l++)
						{
							_b[k][l] -= _b[icol][l] * dum;
						}
					}
				}
			}
 
			// Row swaps of the matrix are column swaps of its inverse, so they are undone in
			// reverse order; _b needs no such step.
			for (l = (n - 1); l >= 0; l--)
			{
				if (indxr[l] != indxc[l])
				{
					for (k = 0; k < n; k++)
					{
                        swap(ref _a[k][indxr[l]], ref _a[k][indxc[l]]);
					}
				}
			}
		}
	}
}
