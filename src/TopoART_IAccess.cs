using System;

namespace LibTopoART {
    /// <summary>
    /// The C# interface for all classes that implement the TopoART_C access functions for decimal numbers.
    /// </summary>
    public interface IDecimalAccess_TopoART_C : ITopoART_base {
        /// <summary>
        /// Propagates an input pattern through the module and learns this pattern.
        /// </summary>
        void Learn(decimal[] input, Int64 class_ID);
        /// <summary>
        /// Predicts the class ID for a given input pattern. If the input pattern activates the inhibition threshold of the
        /// F2 nodes, a value of -1 (NO_PREDICTION) is returned.
        /// Throws an ModuleNotInitializedException if the module was not trained with at least one pattern.
        /// Mask vector used for testing.
        /// </summary>
        Int64 Predict(decimal[] input, Int64 nu);
        /// <summary>
        /// Overload for prediction with a mask vector, where the mask vector marks which input
        /// elements take part in the test. It returns a TopoART_C_Prediction rather than a bare
        /// class ID, so the caller gets a structured result instead of the -1 (NO_PREDICTION)
        /// sentinel alone. The nu argument is passed through unchanged as with the unmasked
        /// overload, and no default is given here, so callers must always supply it explicitly.
        /// </summary>
        TopoART_C_Prediction Predict(decimal[] input, bool[] mask_vector, Int64 nu);
    }

    /// <summary>
    /// The C# interface for all classes that implement the TopoART access to store and retrieve recall of decimal pairs.
    /// </summary>
    public interface IDecimalAccess_TopoART_AM : ITopoART_AM_base {
        /// <summary>
        /// Reads the TopoART output of a trained single F2 node module (a prototype) for a key pattern pair.
        /// </summary>
        F2_output[] GetBMOutput(decimal[] key_1_vec, decimal[] key_2_vec);
        /// <summary>
        /// Initializes an F2 node of the module. If there are no free F2 nodes / prototypes left then the process with the lowest activation is discarded. The content of this
        /// process is replaced by the content of the given input pattern.
        /// </summary>
        void Learn(decimal[] key_1_vec, decimal[] key_2_vec);
    }

    /// <summary>
    /// The C# interface for all classes that implement TopoART access for decimal numbers.
    /// </summary>
    public interface IDecimalAccess_TopoART : ITopoART_base {
        /// <summary>
        /// Reads the TopoART output of a trained module.
        /// </summary>
        F2_output[] GetBMOutput(decimal[] input);

        /// <summary>
        /// The same with mask vector as input for testing.
        /// </summary>
        F2_output[] GetBMOutput(decimal[] input, bool[] mask_vector);
        /// <summary>
        /// Initializes an F2 node of the module. If there are no free F2 nodes / prototypes left then the process with the lowest activation is discarded. The content of this
        /// process is replaced by the content of the given input pattern.
        /// </summary>
        void Learn(decimal[] input);
    }

    /// <summary>
    /// The C# interface for all classes that implement sequential recall of episodic sequences of decimal numbers.
    /// </summary>
    public interface IDecimalAccess_Episodic_recall : IEndRecall {
        /// <summary>
        ///  Starts an episodic recall for a given stimulus. Returns the sequence buffer number (with the highest activation) on success,
        ///  -1 if no module has been initialized, -2 if no sequences has been learnt yet, and -3 if the stimulus does not activate any sequence buffer.
        /// </summary>
        /// <param name="stimulus">The given stimulus.</param>
        Int64 BeginRecall(decimal[] stimulus);
        /// <summary>
        /// Within an episodic recall returns the next top-down F3 activation and the corresponding recalled pattern.
        /// Returns true on success (F3_activation of at least one neuron of the F3 layer reaches F3_recall_threshold, i.e. recall_result contains some data).
        /// </summary>
        bool InterEpisodeRecallStep(out decimal[] recall_result, out decimal F3_activation);
        /// <summary>
        /// Within an episodic recall returns the next bottom-up F3 activation and the corresponding recalled pattern.
        /// </summary>
        bool IntraEpisodeRecallStep(out decimal[] recall_result);
    }

    /// <summary>
    /// The C# interface for all classes that implement associative recall by using query of decimals.
    /// </summary>
    public interface IDecimalAccess_Associative_recall : IEndRecall {
        /// <summary>
        ///  Starts an associative recall for a given stimulus for qurey to key_2. Returns the sequence buffer number (with the highest activation) on success,
        ///  -1 if no module has been initialized, -2 if no sequences has been learnt yet, and -3 if the stimulus does not activate any sequence buffer.
        /// </summary>
        /// <param name="key_2_vec">The given stimulus.</param>
        /// <param name="module_index">The module index to query (i.e. initialize to the 1, 2, or 3). If -1, use all modules with the maximal calculated activation of F3 layer.</param>
        Int64 BeginRecallKey1(decimal[] key_2_vec, Int64 module_index = -1);
        /// <summary>
        ///  Starts an associative recall for a given stimulus for qurey to key_1. Returns the sequence buffer number (with the highest activation) on success,
        ///  -1 if no module has been initialized, -2 if no sequences has been learnt yet, and -3 if the stimulus does not activate any sequence buffer.
        /// </summary>
        /// <param name="key_1_vec">The given stimulus.</param>
        /// <param name="module_index">The module index to query (i.e. initialize to the 1, 2, or 3). If -1, use all modules with the maximal calculated activation of F3 layer.</param>
        Int64 BeginRecallKey2(decimal[] key_1_vec, Int64 module_index = -1);
        /// <summary>
        /// Within an associative recall returns the next top-down F3 activation and the corresponding recalled pattern.
        /// Returns true on success (F3_activation of at least one neuron of the F3 layer reaches F3_recall_threshold, i.e. recall_result contains some data).
        /// </summary>
        bool RecallStep(out decimal[] recall_result, out decimal F3_activation);
    }

    /// <summary>
    /// The C# interface for all classes that implement TopoART_R access for decimal numbers.
    /// </summary>
    public interface IDecimalAccess_TopoART_R : ITopoART_R_base {
        /// <summary>
        /// Propagates an input pattern through the module and learns this pattern.
        /// </summary>
        void Learn(decimal[] i_vec, decimal[] d_vec);
        /// <summary>
        /// Predicts the numerical values for a given input pattern.
        /// </summary>
        decimal[] Predict(decimal[] i_vec, Int64 nu = 10);
        /// <summary>
        /// Masked overload of the numeric prediction, where m_i_vec marks the elements of i_vec to
        /// use. It returns a TopoART_R_Prediction holding both an i_vec and a d_vec prediction,
        /// whereas the unmasked overload returns only a single array. The nu parameter defaults to
        /// 10 in both overloads, so a call that omits it behaves the same either way, and changing
        /// one default without the other would make the overloads disagree.
        /// </summary>
        TopoART_R_Prediction<decimal> Predict(decimal[] i_vec, bool[] m_i_vec, Int64 nu = 10);
    }

    /// <summary>
    /// The C# interface for all classes that implement the TopoART_C access functions for bytes.
    /// </summary>
    public interface IByteAccess_TopoART_C : ITopoART_base {
        /// <summary>
        /// Propagates an input pattern through the module and learns this pattern.
        /// </summary>
        void Learn(byte[] input, Int64 class_ID);
        /// <summary>
        /// Predicts the class ID for a given input pattern. If the input pattern activates the inhibition threshold of the
        /// F2 nodes, a value of -1 (NO_PREDICTION) is returned.
        /// Throws an ModuleNotInitializedException if the module was not trained with at least one pattern.
        /// Mask vector used for testing.
        /// </summary>
        Int64 Predict(byte[] input, Int64 nu);
        /// <summary>
        /// Byte counterpart of the masked decimal overload. The result type TopoART_C_Prediction is
        /// not generic, so byte and decimal classifiers report their predictions through the same
        /// structure. Like the decimal version, nu has no default and must be given by every
        /// caller.
        /// </summary>
        TopoART_C_Prediction Predict(byte[] input, bool[] mask_vector, Int64 nu);
    }

    /// <summary>
    /// The C# interface for all classes that implement the TopoART access to store and retrieve recall of byte pairs.
    /// </summary>
    public interface IByteAccess_TopoART_AM : ITopoART_AM_base {
        /// <summary>
        /// Reads the TopoART output of a trained single F2 node module (a prototype) for a key pattern pair.
        /// </summary>
        F2_output[] GetBMOutput(byte[] key_1_vec, byte[] key_2_vec);
        /// <summary>
        /// Initializes an F2 node of the module. If there are no free F2 nodes / prototypes left then the process with the lowest activation is discarded. The content of this
        /// process is replaced by the content of the given input pattern.
        /// </summary>
        void Learn(byte[] key_1_vec, byte[] key_2_vec);
    }

    /// <summary>
    /// The C# interface for all classes that implement TopoART access for bytes.
    /// </summary>
    public interface IByteAccess_TopoART : ITopoART_base {
        /// <summary>
        /// Reads the TopoART output of a trained module.
        /// </summary>
        F2_output[] GetBMOutput(byte[] input);

        /// <summary>
        /// The same but with mask vector as input for testing.
        /// </summary>
        F2_output[] GetBMOutput(byte[] input, bool[] mask_vector);
        /// <summary>
        /// Initializes an F2 node of the module. If there are no free F2 nodes / prototypes left then the process with the lowest activation is discarded. The content of this
        /// process is replaced by the content of the given input pattern.
        /// </summary>
        void Learn(byte[] input);
    }

    /// <summary>
    /// The C# interface for all classes that implement sequential recall of episodic sequences of bytes.
    /// </summary>
    public interface IByteAccess_Episodic_recall : IEndRecall {
        /// <summary>
        ///  Starts an episodic recall for a given stimulus. Returns the sequence buffer number (with the highest activation) on success,
        ///  -1 if no module has been initialized, -2 if no sequences has been learnt yet, and -3 if the stimulus does not activate any sequence buffer.
        /// </summary>
        /// <param name="stimulus">The given stimulus.</param>
        Int64 BeginRecall(byte[] stimulus);
        /// <summary>
        /// Within an episodic recall returns the next top-down F3 activation and the corresponding recalled pattern.
        /// Returns true on success (F3_activation of at least one neuron of the F3 layer reaches F3_recall_threshold, i.e. recall_result contains some data).
        /// </summary>
        bool InterEpisodeRecallStep(out byte[] recall_result, out decimal F3_activation);
        /// <summary>
        /// Within an episodic recall returns the next bottom-up F3 activation and the corresponding recalled pattern.
        /// </summary>
        bool IntraEpisodeRecallStep(out byte[] recall_result);
    }

    /// <summary>
    /// The C# interface for all classes that implement associative recall by using query of bytes.
    /// </summary>
    public interface IByteAccess_Associative_recall : IEndRecall {
        /// <summary>
        ///  Starts an associative recall for a given stimulus for qurey to key_2. Returns the sequence buffer number (with the highest activation) on success,
        ///  -1 if no module has been initialized, -2 if no sequences has been learnt yet, and -3 if the stimulus does not activate any sequence buffer.
        /// </summary>
        /// <param name="key_2_vec">The given stimulus.</param>
        /// <param name="module_index">The module index to query (i.e. initialize to the 1, 2, or 3). If -1, use all modules with the maximal calculated activation of F3 layer.</param>
        Int64 BeginRecallKey1(byte[] key_2_vec, Int64 module_index = -1);
        /// <summary>
        ///  Starts an associative recall for a given stimulus for qurey to key_1. Returns the sequence buffer number (with the highest activation) on success,
        ///  -1 if no module has been initialized, -2 if no sequences has been learnt yet, and -3 if the stimulus does not activate any sequence buffer.
        /// </summary>
        /// <param name="key_1_vec">The given stimulus.</param>
        /// <param name="module_index">The module index to query (i.e. initialize to the 1, 2, or 3). If -1, use all modules with the maximal calculated activation of F3 layer.</param>
        Int64 BeginRecallKey2(byte[] key_1_vec, Int64 module_index = -1);
        /// <summary>
        /// Within an associative recall returns the next top-down F3 activation and the corresponding recalled pattern.
        /// Returns true on success (F3_activation of at least one neuron of the F3 layer reaches F3_recall_threshold, i.e. recall_result contains some data).
        /// </summary>
        bool RecallStep(out byte[] recall_result, out decimal F3_activation);
    }

    /// <summary>
    /// The C# interface for all classes that implement TopoART_R access for bytes.
    /// </summary>
    public interface IByteAccess_TopoART_R : ITopoART_R_base {
        /// <summary>
        /// Propagates an input pattern through the module and learns this pattern.
        /// </summary>
        void Learn(byte[] i_vec, byte[] d_vec);
        /// <summary>
        /// Predicts the numerical values for a given input pattern.
        /// </summary>
        byte[] Predict(byte[] i_vec, Int64 nu = 10);
        /// <summary>
        /// Byte counterpart of the masked decimal prediction, returning TopoART_R_Prediction of
        /// byte. That struct sets NO_PREDICTION to -1 only for decimal and to the default value
        /// otherwise, so here the marker is zero. A byte prediction therefore cannot tell a real
        /// zero apart from no prediction by comparing against NO_PREDICTION.
        /// </summary>
        TopoART_R_Prediction<byte> Predict(byte[] i_vec, bool[] m_i_vec, Int64 nu = 10);
    }
}
