// Stand-in for the ProgressBar asset (not here): LevelSelectionScript imports its namespace and
// calls nothing in it.
namespace ProgressBar
{
}
