/*
 * Declares a callback that delivers G-code lines, a pause list, path timing and task parameters,
 * plus print, warning and kiss flags, in one call.
 */
using System;
using System.Collections.Generic;
using RalriFen.model;

namespace RalriFen.view.utils
{
    public delegate void SetContentThreadCallback(	List<GCodeShort> lines, List<uint> pauseList, PathTimeElapsedClass pathTime, RecTaskParams taskParams, 
													Boolean			 need_print, LoadGCodeStatus warning, Boolean isKiss);
}
