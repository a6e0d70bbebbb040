/*
 * Holds a 4x4 transform as sixteen doubles and edits it in place. Translate, Scale and Rotate each
 * build a helper matrix and fold it in through Multiply. Invert runs Gauss-Jordan elimination, and
 * MakeRST fits a 2D affine map from three point pairs by Cramer's rule. Points are treated as row
 * vectors: TransformPoints weights x, y and z by elements 0-2, 4-6 and 8-10 and adds the offsets
 * in 12-14, while elements 3, 7, 11 and 15 are never read when transforming. GetElements hands out
 * the live array, so callers and every method share one storage.
 */
using System;
using Velroren.Ocean.Core;

namespace Velroren.Ocean.Geometry {
    [Serializable]
    public class Matrix4 : ICloneable {
        /// <summary>
        /// Element r*4+c is row r, column c, and a matrix from the default constructor is the
        /// identity; the field is readonly, so the array is only overwritten, never replaced.
        /// </summary>
        private readonly double[] m_Matrix;

        /// <summary>
        /// Solves a 3x3 system by Cramer's rule, with the coefficients of equation r at
        /// pdMatr[3r..3r+2]; dbDx, dbDy and dbDz are the determinant with the first, second or
        /// third coefficient column swapped for the right-hand side.
        /// </summary>
        private static bool Solve3x3(double[] pdMatr, double[] pdRHS, ref double[] pdX) {
            //compute the determinant 
            double dbDet = pdMatr[0] * pdMatr[4] * pdMatr[8] + pdMatr[3] * pdMatr[7] * pdMatr[2] + 
                           pdMatr[6] * pdMatr[1] * pdMatr[5] - pdMatr[6] * pdMatr[4] * pdMatr[2] - 
                           pdMatr[3] * pdMatr[1] * pdMatr[8] - pdMatr[0] * pdMatr[7] * pdMatr[5]; 

            //compute dX determinant 
            double dbDx =  pdRHS[0] * pdMatr[4] * pdMatr[8] + pdRHS[1] * pdMatr[7] * pdMatr[2] + 
                           pdRHS[2] * pdMatr[1] * pdMatr[5] - pdRHS[2] * pdMatr[4] * pdMatr[2] - 
                           pdRHS[1] * pdMatr[1] * pdMatr[8] - pdRHS[0] * pdMatr[7] * pdMatr[5]; 

            //compute dY determinant 
            double dbDy =  pdMatr[0] * pdRHS[1] * pdMatr[8] + pdMatr[3] * pdRHS[2] * pdMatr[2] + 
                           pdMatr[6] * pdRHS[0] * pdMatr[5] - pdMatr[6] * pdRHS[1] * pdMatr[2] - 
                           pdMatr[3] * pdRHS[0] * pdMatr[8] - pdMatr[0] * pdRHS[2] * pdMatr[5]; 

            //compute dZ determinant 
            double dbDz =  pdMatr[0] * pdMatr[4] * pdRHS[2] + pdMatr[3] * pdMatr[7] * pdRHS[0] + 
                           pdMatr[6] * pdMatr[1] * pdRHS[1] - pdMatr[6] * pdMatr[4] * pdRHS[0] - 
                           pdMatr[3] * pdMatr[1] * pdRHS[2] - pdMatr[0] * pdMatr[7] * pdRHS[1]; 
         
            //find the unknowns X, Y, Z. 
            if (Math.Abs(dbDet) > Double.Epsilon) {
                //  compute solutions 
                pdX[0] = dbDx / dbDet;
                pdX[1] = dbDy / dbDet;
                pdX[2] = dbDz / dbDet;
                return true;
            }
            else {
                // Only a determinant of zero or of magnitude Double.Epsilon, the smallest positive
                // double, lands here, and pdX keeps its previous contents.
                return false;
            }
        }
      
        public Matrix4() {
            m_Matrix = new double[16]; 
            Reset();
        }

        /// <summary>
        /// Copies the first 16 items, so a longer array is accepted and the rest ignored; because
        /// it is a copy, later writes to elements do not reach this matrix.
        /// </summary>
        public Matrix4(double[] elements) {
            if(elements.Length < 16) {
                throw new System.ArgumentException("The elements array must contain at least 16 items.", "elements");
            }
            else {
                m_Matrix = new double[16];
                for(int i = 0; i < 16; i++) {
                    m_Matrix[i] = elements[i];
                }
            }
        }

        /// <summary>
        /// Returns the internal array, not a copy: writing to it changes this matrix, which is how
        /// Scale, Translate and Invert set entries.
        /// </summary>
        public double[] GetElements() {
            return m_Matrix;
        }

        /// <summary>
        /// Valid indices are 0 to 15, laid out as row*4+column.
        /// </summary>
        public double this[int i] {
            get { return m_Matrix[i]; }
            set { m_Matrix[i] = value; }
        }

        /// <summary>
        /// OffsetX, OffsetY and OffsetZ are the values TransformPoints adds to x, y and z after the
        /// 3x3 part.
        /// </summary>
        public double OffsetX {
            get { return m_Matrix[12]; }
        }

        public double OffsetY {
            get { return m_Matrix[13]; }
        }

        public double OffsetZ {
            get { return m_Matrix[14]; }
        }

        #region ICloneable Members

        /// <summary>
        /// Gives an independent matrix, because the array constructor copies the elements.
        /// </summary>
        public Object Clone() {
            return new Matrix4(GetElements());
        }

        #endregion //ICloneable Members

        //--------------------------------------------
        public override bool Equals(Object obj) {
            // Compares all sixteen entries exactly; a NaN entry makes a matrix unequal even to
            // itself.
            if (obj == null) {
                return false;
            }

            // A non-null object of another type is not equal to this matrix.
            Matrix4 mt = obj as Matrix4;
            // Check for null reference.
            if (mt == null) {
                return false;
             }

            for(int i=0; i<16; i++) {
                if (GetElements()[i] != mt.GetElements()[i]) {
                    return false;
                }
            }

            return true;
        }

        //--------------------------------------------
        public override int GetHashCode() {
            // Hashes the element values, so two matrices that compare equal give the same
            // hash code.
            int hash = 17;
            for (int i = 0; i < 16; i++) {
                hash = hash * 31 + m_Matrix[i].GetHashCode();
            }
            return hash;
        }

        //--------------------------------------------
        public void Invert() {
            // Gauss-Jordan on a 4x8 array: each row holds four matrix entries followed by the
            // matching row of the identity, and reducing the left half to the identity turns the
            // right half into the inverse.
            var la = new double[32]; 
            var ld = new double[8]; 

            int i, j, k;
            for (i = 0; i < 4; i++) {
                for (j = 0; j < 8; j++) {
                    la[i * 8 + j] = 0.0;
                }
                for (j = 0; j < 4; j++) {
                    // Row i of la is read from column i of the matrix (index i + j*4), so la
                    // starts as the transpose.
                    la[i * 8 + j] = GetElements()[i + j * 4];
                }
                la[i * 8 + i + 4] = 1.0;
            }

            for (i = 0; i < 4; i++) {
                // Rows are swapped only when the diagonal entry is smaller than 1e-10 in size,
                // taking the first lower row whose entry in that column is larger.
                if (Math.Abs(la[i * 8 + i]) < 1.0e-10) {
                    for (k = i + 1; k < 4; k++) {
                        if (Math.Abs(la[k * 8 + i]) > 1.0e-10) {
                            break;
                        }
                    }

                    for (j = 0; j < 8; j++) {
                        ld[j] = la[i * 8 + j];
                        la[i * 8 + j] = la[k * 8 + j];
                        la[k * 8 + j] = ld[j];
                    }
                }

                // Dividing the pivot row by its pivot makes the diagonal 1, then each other row
                // subtracts a multiple of it to clear column i.
                double dv = la[i * 8 + i];

                for (j = 0; j < 8; j++) {
                    la[i * 8 + j] /= dv;
                }

                for (k = 0; k < 4; k++) {
                    if (k != i) {
                        double dk = la[k * 8 + i];
                        for (j = 0; j < 8; j++) {
                            la[k * 8 + j] -=  dk*la[i * 8 + j];
                        }
                    }
                }
            }

            //get inverted matrix
            for (i = 0; i < 4; i++) {
                for (k = 0; k < 4; k++) {
                    // The right half holds the inverse of the transpose, which is the transpose of
                    // the inverse; writing la row i, column k+4 to element k*4+i undoes it.
                    GetElements()[k * 4 + i] = la[i * 8 + k + 4];
                }
            }
        }

        //--------------------------------------------
        public void Multiply(Matrix4 matrix) {
            Multiply(matrix, false);
        }

        /// <summary>
        /// The one-argument overload passes append as false.
        /// </summary>
        public void Multiply(Matrix4 matrix, bool append) {
            ArgumentValidation.CheckForNullReference(matrix, Resources.SpecifiedArgumentMatrixIsNull);
          
            // The copy keeps the old values because this array is zeroed before the sums are
            // built; when matrix is this same object it is swapped for the copy too, or it would
            // read zeros.
            var tempMatrix = (Matrix4)Clone();
            if (ReferenceEquals(matrix, this)) {
                matrix = tempMatrix;
            }
            for (int i = 0; i < 16; i++) {
                GetElements()[i] = 0.0;
            }

            // Append makes this = matrix x old, so matrix acts on a point before the old
            // transform; the other branch makes this = old x matrix, so it acts after. Example:
            // after Translate(5,0,0), Scale(2,2,2) maps (1,0,0) to (12,0,0) without append and to
            // (7,0,0) with it.
            if(append) {
                for (int i = 0; i < 4; ++i) {
                    for (int j = 0; j < 4; ++j) {
                        for (int k = 0; k < 4; ++k) {
                            m_Matrix[ i * 4 + j  ] += matrix.m_Matrix[ i * 4 + k  ] * tempMatrix.m_Matrix[ k * 4 + j  ];
                        }
                    }
                }
            }
            else {
                for(int i = 0; i < 4; i++) {
                    for(int j = 0; j < 4; j++) {
                        for(int k = 0; k < 4; k++) {
                            m_Matrix[ j * 4 + i  ] += matrix.m_Matrix[ k * 4 + i  ] * tempMatrix.m_Matrix[ j * 4 + k  ];
                        }
                    }
                }
            }
        }

        //--------------------------------------------
        public void Reset() {
            // Writes the identity, so a transform built on a fresh Matrix4 starts from no change.
            m_Matrix[0] =  1.0;
            m_Matrix[1] =  0.0;
            m_Matrix[2] =  0.0;
            m_Matrix[3] =  0.0;
            m_Matrix[4] =  0.0;
            m_Matrix[5] =  1.0;
            m_Matrix[6] =  0.0;
            m_Matrix[7] =  0.0;
            m_Matrix[8] =  0.0;
            m_Matrix[9] =  0.0;
            m_Matrix[10] = 1.0;
            m_Matrix[11] = 0.0;
            m_Matrix[12] = 0.0;
            m_Matrix[13] = 0.0;
            m_Matrix[14] = 0.0;
            m_Matrix[15] = 1.0;
        }

        //--------------------------------------------
        public void Rotate(double angleX, double angleY, double angleZ) {
            Rotate(angleX, angleY, angleZ, false);
        }

        /// <summary>
        /// Angles are radians for Math.Sin and Math.Cos; matrixX turns y toward z, so at angleX =
        /// pi/2 TransformPoints maps (0,1,0) to (0,0,1) up to rounding.
        /// </summary>
        public void Rotate(double angleX, double angleY, double angleZ, bool matrixAppend) {
            double sinX = Math.Sin(angleX);
            double cosX = Math.Cos(angleX);
            double sinY = Math.Sin(angleY);
            double cosY = Math.Cos(angleY);
            double sinZ = Math.Sin(angleZ);
            double cosZ = Math.Cos(angleZ);

            var matrixX = new Matrix4();
            matrixX.m_Matrix[5] =  cosX;
            matrixX.m_Matrix[6] =  sinX;
            matrixX.m_Matrix[9] = -sinX;
            matrixX.m_Matrix[10] = cosX;

            var matrixY = new Matrix4();
            matrixY.m_Matrix[0] =  cosY;
            matrixY.m_Matrix[2] = -sinY;
            matrixY.m_Matrix[8] =  sinY;
            matrixY.m_Matrix[10] = cosY;

            var matrixZ = new Matrix4();
            matrixZ.m_Matrix[0] =  cosZ;
            matrixZ.m_Matrix[1] =  sinZ;
            matrixZ.m_Matrix[4] = -sinZ;
            matrixZ.m_Matrix[5] =  cosZ;

            // matrixX becomes X x Y x Z, so a point is rotated about x first, then y, then z,
            // before the result is combined with this matrix in the order matrixAppend selects.
            matrixX.Multiply(matrixY);
            matrixX.Multiply(matrixZ);

            Multiply(matrixX, matrixAppend);
      
        }

        //--------------------------------------------
        public void Scale(double scaleX, double scaleY, double scaleZ) {
            Scale(scaleX, scaleY, scaleZ, false);
        }

        /// <summary>
        /// Builds a diagonal scale matrix and combines it through Multiply, where matrixAppend
        /// picks the order.
        /// </summary>
        public void Scale(double scaleX, double scaleY, double scaleZ, bool matrixAppend) {
            var tempMatrix = new Matrix4();
            tempMatrix.GetElements()[0]  = scaleX;
            tempMatrix.GetElements()[5]  = scaleY;
            tempMatrix.GetElements()[10] = scaleZ;
            
            Multiply(tempMatrix, matrixAppend);
        }
        
        //--------------------------------------------
        public bool MakeRST(Point2 xy0, Point2 ij0, Point2 xy1, Point2 ij1, Point2 xy2, Point2 ij2) {
            // Fits ij = a*x + b*y + c separately for ij.X and ij.Y, storing a, b, c in elements 0,
            // 4, 12 for X and 1, 5, 13 for Y; the other elements keep their values, so the result
            // is a plain 2D map only when they are the identity. Example: xy (0,0),(1,0),(0,1) to
            // ij (2,3),(4,3),(2,5) gives 2, 0, 2 and 0, 2, 3, and after Reset TransformPoints maps
            // (1,0,0) to (4,3,0).
            ArgumentValidation.CheckForNullReference(ij0, "ij0"); 
            ArgumentValidation.CheckForNullReference(ij1, "ij1"); 
            ArgumentValidation.CheckForNullReference(ij2, "ij2"); 
            ArgumentValidation.CheckForNullReference(xy0, "xy0"); 
            ArgumentValidation.CheckForNullReference(xy1, "xy1"); 
            ArgumentValidation.CheckForNullReference(xy2, "xy2"); 

            double[] matr = new double[9];
            double[] rhs = new double[3];
            // Each equation row is (x, y, 1), so the third unknown is the constant term c.
            matr[2] = matr[5] = matr[8] = 1;

            // set the matrix from the x values of the xy points. The third column needs to be all "1"
            matr[0] = xy0.X;
            matr[1] = xy0.Y;
       
            matr[3] = xy1.X;
            matr[4] = xy1.Y;
            
            matr[6] = xy2.X;
            matr[7] = xy2.Y;

            // RHS is the known ijx values
            rhs[0] = ij0.X;
            rhs[1] = ij1.X;
            rhs[2] = ij2.X;
            // solve the linear equations
            double[] solx = new double[3];
            // False here means the three xy points are collinear or coincide (zero determinant),
            // and the matrix is left unchanged.
            if (!Solve3x3(matr, rhs, ref solx)) {
                return false;
            }

            // and save everything back into the matrix
            m_Matrix[0] = solx[0];
            m_Matrix[4] = solx[1];
            m_Matrix[12] = solx[2];


            // RHS is the known ijy values
            rhs[0] = ij0.Y;
            rhs[1] = ij1.Y;
            rhs[2] = ij2.Y;

            // solve the linear equations
            double[] soly = new double[3];
            // Uses the same coefficients as the first solve, so it cannot fail once that one
            // succeeded.
            if (!Solve3x3(matr, rhs, ref soly)) {
                return false;
            }

            // and save everything back into the matrix
            m_Matrix[1] = soly[0];
            m_Matrix[5] = soly[1];
            m_Matrix[13] = soly[2];
            return true;
        }

        //--------------------------------------------
        public void TransformPoints(Point3[] pts) {
            // Replaces each element of pts with its transformed point; there is no division by a w
            // term.
            int n = pts.Length;
            for (int i = 0 ; i < n; ++i) {
                double vx = pts[i].X*GetElements()[0] + pts[i].Y*GetElements()[4] + pts[i].Z*GetElements()[8]  + GetElements()[12];
                double vy = pts[i].X*GetElements()[1] + pts[i].Y*GetElements()[5] + pts[i].Z*GetElements()[9]  + GetElements()[13];
                double vz = pts[i].X*GetElements()[2] + pts[i].Y*GetElements()[6] + pts[i].Z*GetElements()[10] + GetElements()[14];
                pts[i] = new Point3(vx,vy,vz);
            }
        }

        //--------------------------------------------
        public void TransformVectors(Vector3[] vectors) {
            // Same as TransformPoints without the offsets in elements 12-14, so only the 3x3 part
            // acts on the vectors.
            int n = vectors.Length;
            for (int i = 0 ; i < n; ++i) {
                Double vx = vectors[i].X*GetElements()[0] + vectors[i].Y*GetElements()[4] + vectors[i].Z*GetElements()[8];
                Double vy = vectors[i].X*GetElements()[1] + vectors[i].Y*GetElements()[5] + vectors[i].Z*GetElements()[9];
                Double vz = vectors[i].X*GetElements()[2] + vectors[i].Y*GetElements()[6] + vectors[i].Z*GetElements()[10];
                vectors[i] = new Vector3(vx,vy,vz);
            }
        }

        //--------------------------------------------
        public void Translate(double offsetX, double offsetY, double offsetZ) {
            Translate(offsetX, offsetY, offsetZ, false);
        }

        /// <summary>
        /// Puts the offsets in elements 12-14 of an identity and combines it through Multiply;
        /// without append the shift applies after the existing transform.
        /// </summary>
        public void Translate(double offsetX, double offsetY, double offsetZ, bool matrixAppend) {
            var tempMatrix = new Matrix4();
            tempMatrix.GetElements()[12] = offsetX;
            tempMatrix.GetElements()[13] = offsetY;
            tempMatrix.GetElements()[14] = offsetZ;
           
            Multiply(tempMatrix, matrixAppend);
        }
    }
}
