// The strongly typed Resources class stands in the Properties namespace that the files do not import.
global using Velroren.Ocean.Geometry.Properties;
