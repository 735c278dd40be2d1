/*
 * Wraps a TopoART_R prediction in a readonly struct: the predicted i_vec and d_vec arrays, plus a
 * NO_PREDICTION sentinel chosen by element type, with a helper that prints both arrays to the
 * console.
 */
using System;

namespace LibTopoART {
    /// <summary>
    /// The result of a TopoART_R prediction
    /// </summary>
    public readonly struct TopoART_R_Prediction<_ElementType> where _ElementType : struct, IConvertible {
        public readonly _ElementType NO_PREDICTION;
        public readonly _ElementType[] i_vec_prediction;
        public readonly _ElementType[] d_vec_prediction;

        /// <summary>
        /// The arrays are stored as references, so later changes to the caller's arrays show
        /// through here.
        /// </summary>
        public TopoART_R_Prediction(_ElementType[] i_vec_prediction, _ElementType[] d_vec_prediction) {
            // For decimal the sentinel is -1; for any other element type, such as byte, it is that
            // type's default, 0.
            this.NO_PREDICTION = typeof(_ElementType) == typeof(Decimal) ? (_ElementType)Convert.ChangeType(-1L, typeof(_ElementType)) : default;
            this.i_vec_prediction = i_vec_prediction;
            this.d_vec_prediction = d_vec_prediction;
        }

        /// <summary>
        /// Prints the i_vec and d_vec predictions.
        /// </summary>
        public void PrintPredictions() {
            System.Console.Write("i_vec_prediction:");
            // Both arrays must be non-null; enumerating a null array throws.
            foreach (var element in this.i_vec_prediction) {
                System.Console.Write(" {0}", element);
            }
            System.Console.Write("\n");

            System.Console.Write("d_vec_prediction:");
            foreach (var element in this.d_vec_prediction) {
                System.Console.Write(" {0}", element);
            }
            System.Console.Write("\n");
        }
    }
}
