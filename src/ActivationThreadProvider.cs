namespace LibTopoART {
	using System;

	/// <summary>
	/// Owns the worker pool and one doubly linked node list per worker; list edits are
	/// unsynchronised, so they must not overlap a RunActivationThreads call.
	/// </summary>
	internal class ActivationThreadProvider<_FloatBaseType, _IntegerBaseType>
	where _FloatBaseType : new()
	{
		protected IF2_node_threading<_FloatBaseType, _IntegerBaseType>[] thread_array;
		protected System.Threading.Thread[] threads;
		protected ActivationThread<_FloatBaseType, _IntegerBaseType>[] activation_threads;
		protected bool isActive;

		public ActivationThreadProvider()
		{
			this.thread_array = null;
			this.threads = null;
			this.activation_threads = null;
			this.isActive = false;
		}
		protected void InitThreads()
		{
			// Every slot starts empty; workers share this array by reference, so later insertions
			// are seen without re-creating the threads.
			thread_array = new IF2_node_threading<_FloatBaseType, _IntegerBaseType>[LibTopoART_info.maximum_threads];
			for (long i = 0; i < LibTopoART_info.maximum_threads; i++) {
				thread_array[i] = null;
			}
			threads = new System.Threading.Thread[LibTopoART_info.maximum_threads];
			activation_threads = new ActivationThread<_FloatBaseType, _IntegerBaseType>[LibTopoART_info.maximum_threads];
			for (long i = 0; i < LibTopoART_info.maximum_threads; i++) {
				activation_threads[i] = new ActivationThread<_FloatBaseType, _IntegerBaseType>(thread_array, i);
				threads[i] = new System.Threading.Thread(activation_threads[i].ComputeChoiceAndMatchFunctions);
				// Background threads do not keep the process alive if StopThreads is never called.
				threads[i].IsBackground = true;
				threads[i].Start();
			}
			this.isActive = true;
		}
		/// <summary>
		/// Inserts a node into the thread array
		/// </summary>
		/// <param name="new_node">Node</param>
		/// <param name="thread_id">Index of the thread</param>
		protected void InsertIntoThreadArray(IF2_node_threading<_FloatBaseType, _IntegerBaseType> new_node, long thread_id)
		{
			// Before InitThreads or after StopThreads this silently does nothing and the node gets
			// no ThreadId.
			if (isActive) {
				// Inserts at the head; the new node's ThreadPrev is left as it was, so a reused
				// node should arrive with it null.
				if (thread_array[thread_id] != null)
					thread_array[thread_id].ThreadPrev = new_node;
				new_node.ThreadNext = thread_array[thread_id];
				new_node.ThreadId = thread_id;
				thread_array[thread_id] = new_node;
			}
		}
		/// <summary>
		/// Removes Node from Thread Array
		/// </summary>
		/// <param name="node">Node</param>
		protected void RemoveFromThreadArray(IF2_node_threading<_FloatBaseType, _IntegerBaseType> node)
		{
			if (isActive) {
				// A node with no predecessor is the head, so the list start moves to its
				// successor; the node's own links are left untouched.
				if (node.ThreadPrev != null)
					node.ThreadPrev.ThreadNext = node.ThreadNext;
				else
					thread_array[node.ThreadId] = node.ThreadNext;
				if (node.ThreadNext != null)
					node.ThreadNext.ThreadPrev = node.ThreadPrev;
			}
		}

		/// <summary>
		/// Computes the choice and match functions for all F2 nodes in threads
		/// </summary>
		/// <param name="alpha">Alpha</param>
		/// <param name="mask_vector">Mask vector</param>
		/// <param name="x_F1_vec">Input vector</param>
		/// <param name="act_type">Activation type</param>
		protected void RunActivationThreads(_FloatBaseType alpha, bool[] mask_vector, _FloatBaseType[] x_F1_vec, ActivationType act_type = ActivationType.Training)
		{
			this.RunActivationThreads(alpha, mask_vector, x_F1_vec, null, act_type);
		}
		/// <summary>
		/// Computes the choice and match functions for all F2 nodes in threads
		/// </summary>
		/// <param name="alpha">Alpha</param>
		/// <param name="mask_vector">Mask vector</param>
		/// <param name="x_F1_vec">Input vector</param>
		/// <param name="t_F1_vec">Time vector</param>
		/// <param name="act_type">Activation type</param>
		protected void RunActivationThreads(_FloatBaseType alpha, bool[] mask_vector, _FloatBaseType[] x_F1_vec, _IntegerBaseType[] t_F1_vec, ActivationType act_type = ActivationType.Training)
		{
			// Every worker gets the same array references, so callers must not change the vectors
			// until all Waits return.
			if (isActive) {
				for (long i = 0; i < LibTopoART_info.maximum_threads; i++) {
					activation_threads[i].Alpha = alpha;
					activation_threads[i].MaskVector = mask_vector;
					activation_threads[i].XF1Vec = x_F1_vec;
					activation_threads[i].TF1Vec = t_F1_vec;
					activation_threads[i].ActType = act_type;
					activation_threads[i].Start();
				}
				// Blocks until all workers finish, so nodes hold fresh choice and match values
				// when this returns.
				for (long i = 0; i < LibTopoART_info.maximum_threads; i++) {
					activation_threads[i].Wait();
				}
			}
		}

		/// <summary>
		/// Terminates all activation threads
		/// </summary>
		protected void StopThreads()
		{
			if (isActive) {
				for (long i = 0; i < LibTopoART_info.maximum_threads; i++) {
					// Join right after Finish stops workers one by one; each wakes, skips work,
					// signals and exits.
					activation_threads[i].Finish();
					threads[i].Join();
					threads[i] = null;
				}
				// activation_threads and thread_array are kept, but isActive false makes every
				// other method a no-op.
				threads = null;
				isActive = false;
			}
		}
	}
}
