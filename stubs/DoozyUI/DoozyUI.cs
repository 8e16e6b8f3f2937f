// Stand-in for the DoozyUI package: CharacterButton only imports its namespace.
namespace DoozyUI { }
