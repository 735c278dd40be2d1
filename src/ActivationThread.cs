/*
 * Runs a worker loop that, each time it is signalled, walks the chain of F2 nodes held in its slot
 * of a shared array and computes either choice-and-match values (training) or the alternative
 * choice value (prediction) for each node. The caller sets the vectors, alpha, mask and mode, then
 * calls Start and Wait. Finish ends the loop.
 */
namespace LibTopoART {
	internal class ActivationThread<_FloatBaseType, _IntegerBaseType>
	where _FloatBaseType : new()
	{
		private IF2_node_threading<_FloatBaseType, _IntegerBaseType>[] thread_array;
		private long thread_index;

		private _FloatBaseType[] x_F1_vec;
		public _FloatBaseType[] XF1Vec
		{
			get { return x_F1_vec; }
			set { x_F1_vec = value; }
		}
		private _IntegerBaseType[] t_F1_vec;
		public _IntegerBaseType[] TF1Vec
		{
			get { return t_F1_vec; }
			set { t_F1_vec = value; }
		}
		private _FloatBaseType alpha;
		public _FloatBaseType Alpha
		{
			get { return alpha; }
			set { alpha = value; }
		}
		private bool[] mask_vector;
		public bool[] MaskVector
		{
			get { return mask_vector; }
			set { mask_vector = value; }
		}
		private ActivationType act_type;
		public ActivationType ActType
		{
			get { return act_type; }
			set { act_type = value; }
		}

		private bool run = true;
		private System.Threading.EventWaitHandle start_event;
		private System.Threading.EventWaitHandle finished_event;

		public void Start()
		{
			start_event.Set();
		}
		public void Finish()
		{
			// run is cleared before signalling, so the woken loop skips node work, still sets
			// finished_event, and then exits.
			run = false;
			start_event.Set();
		}
		public void Wait()
		{
			finished_event.WaitOne();
		}

		public ActivationThread(IF2_node_threading<_FloatBaseType, _IntegerBaseType>[] thread_array, long thread_index)
		{
			this.thread_array = thread_array;
			this.thread_index = thread_index;
			x_F1_vec = null;
			t_F1_vec = null;
			alpha = new _FloatBaseType();
			mask_vector = null;
			act_type = ActivationType.Training;
			run = true;
			// AutoResetEvent releases one waiting thread per Set and then resets itself, so each
			// Start call triggers exactly one pass.
			start_event = new System.Threading.AutoResetEvent(false);
			finished_event = new System.Threading.AutoResetEvent(false);
		}
		public void ComputeChoiceAndMatchFunctions()
		{
			while (run) {
				start_event.WaitOne();
				// The slot is null when no nodes are assigned to this index; the pass is skipped,
				// but finished_event is still set so Wait returns.
				if (run && thread_array[thread_index] != null) {
					IF2_node_threading<_FloatBaseType, _IntegerBaseType> node;
					switch (act_type) {
					case ActivationType.Training:
						node = thread_array[thread_index];
						while (node != null) {
							node.ComputeChoiceAndMatchFunction(x_F1_vec, t_F1_vec, mask_vector, alpha);
							node = node.ThreadNext;
						}
						break;
					case ActivationType.Prediction:
						node = thread_array[thread_index];
						while (node != null) {
							node.ComputeAlternativeChoiceFunction(x_F1_vec, mask_vector);
							node = node.ThreadNext;
						}
						break;
					}
				}
				finished_event.Set();
			}
		}
	}
}
