/// <summary>
/// Both enums name BallMoving, but they are separate types and do not convert implicitly.
/// </summary>
public enum HolePhase { Start, Play, BallMoving, End }

public enum CourseState
{
    None,                   // Course not loaded yet
    Title,                  // Title screen
    LevelSelection,         // Actually select the level for play
    WaitingToHit,           // Ball waiting to be hit
    BallMoving,             // Ball is moving
    InGoal,                 // After the ball has gone into the goal
    OOB,                    // Game Over Lose Scenario - ball out of bounds
    TooManyHits,            // Game Over Lose Scenario - too many hits
}
