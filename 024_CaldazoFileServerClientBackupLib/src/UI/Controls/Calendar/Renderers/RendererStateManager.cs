/*
 * Runs the build callback only when the new state differs from the stored one by struct equality,
 * and runs the draw callback on every call. The build runs before the stored state is replaced, so
 * the first call with a new state builds.
 */
using System;

namespace Caldazo.FileServer.Client.Backup.Lib.UI.Controls.Calendar.Renderers
{
	public class RendererStateManager<TState>
		where TState:struct
	{
		private TState _state;

		public RendererStateManager(TState initialState)
		{
			_state = initialState;
		}

		public Action OnBuildState { get; set; }

		public Action<System.Drawing.Graphics> OnDraw { get; set; }

		public void Execute(TState newState, System.Drawing.Graphics g)
		{
			if (!_state.Equals(newState))
			{
				if (OnBuildState != null)
					OnBuildState();

				_state = newState;
			}

			if (OnDraw != null)
				OnDraw(g);
		}
	}
}
