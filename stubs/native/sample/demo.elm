# Stand-in configuration file (stubs/native): version and check flag; objects in objects.txt
version=9.0.0.16060
chelm=0
