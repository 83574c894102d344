/*
 * Declares a progress callback that carries an integer progress, a ProgressID tag and a uuid
 * string.
 */
using System;
using RalriFen.model;

namespace RalriFen.view.utils
{
    public delegate void SetProgressInfoDelegate(int progress, ProgressID uid, String uuid);
}
