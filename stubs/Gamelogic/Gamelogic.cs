// Stand-in for the Gamelogic library: CourseController imports its namespace and names nothing in it.
namespace Gamelogic {
}
